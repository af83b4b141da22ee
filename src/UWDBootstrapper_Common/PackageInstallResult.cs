/*
 * Outcome of one package, with its own value for a failed clean uninstall.
 */
namespace UWDBootstrapper_Common
{
    public enum PackageInstallResult
    {
        Success,
        Failure,
        RebootRequired,
        CleanUninstallFailed
    }
}
