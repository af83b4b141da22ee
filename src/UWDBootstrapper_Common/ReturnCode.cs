/*
 * Bundle exit codes. 101 to 108 are custom, with 106 unassigned, and 350 marks a pending reboot.
 * 1602, 1603, 1618, 1633 and 3010 reuse standard Windows Installer codes for user cancel, fatal
 * error, install already running, unsupported platform and reboot required.
 */
namespace UWDBootstrapper_Common
{
    public enum ReturnCode
    {
        UNKNOWN = -1,
        SUCCESS = 0,
        NEWER_PRODUCT_FOUND = 101,
        UNSUPPORTED_PRODUCT_UPGRADE = 102,
        UNSUPPORTED_OS = 103,
        OEM_BLOCK = 104,
        LOW_BATTERY_LEVEL = 105,
        BLOCKED_EXTENSION = 107,
        UNSUPPORTED_ADAPTER = 108,
        PENDING_REBOOT = 350,
        CANCELED = 1602,
        ERROR = 1603,
        ELEVATION_ERROR = 1604,
        CMD_ERROR = 1605,
        INSTALLER_ALREADY_RUNNING = 1618,
        UNSUPPORTED_PLATFORM = 1633,
        REBOOT_REQUIRED = 3010
    }
}
