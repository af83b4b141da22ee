/*
 * States a bundle can be in, listed from Initializing to Finalize.
 */
namespace UWDBootstrapper_Common
{
    public enum InstallBundleState
    {
        Initializing,
        Idle,
        Planning,
        Passive,
        Summary,
        Applying,
        Canceling,
        Finalize
    }
}
