/*
 * Return codes for a PnP install step; 1641 and 3010 are the standard Windows codes for reboot
 * initiated and reboot required.
 */
namespace UWDBootstrapper_Common
{
    public enum PnPInstallerReturnCode
    {
        SUCCESS = 0,
        ERROR = 1,
        WARNING = 2,
        CLEAN_UNINSTALL_FAILED = 3,
        PNPUTIL_STILL_RUNNING = 259,
        MARKED_FOR_DELETION = 1072,
        REBOOT_INITIATED = 1641,
        REBOOT_REQUIRED = 3010
    }
}
