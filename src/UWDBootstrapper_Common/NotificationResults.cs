/*
 * Popup results whose values match WPF MessageBoxResult, so Yes is 6 and No is 7.
 */
namespace UWDBootstrapper_Common
{
    public enum NotificationResults
    {
        None,
        OK,
        Cancel,
        Yes = 6,
        No  = 7
    }
}
