/*
 * Button sets for a popup. The values skip 2, matching WPF MessageBoxButton: YesNoCancel is 3 and
 * YesNo is 4.
 */
namespace UWDBootstrapper_Common
{
    public enum NotificationButtons
    {
        OK,
        OKCancel,
        YesNoCancel = 3,
        YesNo = 4
    }
}
