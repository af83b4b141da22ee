/*
 * Icon choices for a popup, numbered in order from None at 0.
 */
namespace UWDBootstrapper_Common
{
    public enum NotificationImages
    {
        None,
        Hand,
        Error,
        Question,
        Exclamation,
        Warning,
        Asterisk,
        Information
    }
}
