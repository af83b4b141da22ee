/*
 * Creates notification popups for an install bundle. The message is either plain text or a list of
 * WPF Inline runs for formatted text, and the caller also picks the image and the button set.
 */
using System.Collections.Generic;
using System.Windows.Documents;

namespace UWDBootstrapper_Common
{
    public interface INotificationPopupProvider
    {
        INotificationPopup GetNotificationPopup(IUWDInstallBundle model, string message, NotificationImages notificationImage, NotificationButtons notificationButtons);

        INotificationPopup GetNotificationPopup(IUWDInstallBundle model, List<Inline> message, NotificationImages notificationImage, NotificationButtons notificationButtons);
    }
}
