/*
 * Exposes the notification module's entries ordered ascending by date; every read of list builds a
 * new List, giving a snapshot rather than a live collection.
 */
using System.Collections.Generic;
using System.Linq;
using SyriZa.Modules.Module_Notification;
using SyriZa.Settings.Global;

namespace SyriZa.Model.Views.Notifications
{
    public class NotificationsVM : OnPropertyChange
    {
        public List<NotificationItem> list => new List<NotificationItem>(GlobalSettings.Instance
                                                                                   .modules.notification.GetNotifications()
                                                                                   .OrderBy(o => o.date));
    }
}
