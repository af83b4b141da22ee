/*
 * A modal popup: ShowDialog returns a nullable bool, and NotificationResult holds the button that
 * was chosen.
 */
namespace UWDBootstrapper_Common
{
    public interface INotificationPopup
    {
        NotificationResults NotificationResult { get; }
        void Close();
        bool? ShowDialog();
    }
}
