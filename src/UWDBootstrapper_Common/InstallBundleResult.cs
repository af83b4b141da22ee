/*
 * Outcome categories for a bundle run, ending with a catch-all Unknown.
 */
namespace UWDBootstrapper_Common
{
    public enum InstallBundleResult
    {
        Success,
        Failed,
        Help,
        Blocked,
        Cancelled,
        Unknown
    }
}
