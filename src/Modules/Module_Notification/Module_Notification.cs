/*
 * Keeps an in-memory notification history and hands new entries to a display callback. Notify
 * passes each item to AddNotification, which skips repeats, and then reads the last list entry
 * back to show it. NotificationItem stamps its creation time, trims trailing periods from the text
 * and maps its type to a tray tooltip icon. GetNotifications exposes the history without entries
 * whose text is blank.
 */
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SyriZa.Modules.Module_Notification {
	class Module_Notification {
		ShowNotification showNotification;
		System.Collections.Generic.List<NotificationItem> notifications;

		public Module_Notification(ShowNotification showNotification) {
			this.showNotification = showNotification;
			this.notifications = new List<NotificationItem>();
		}

		private bool AddNotification(NotificationItem notification) {
			if (notifications == null) {
				notifications = new List<NotificationItem>();
			}

			// Compared only against the newest entry by date, not against the whole history.
			NotificationItem lastElement = notifications.OrderBy(o => o.date).LastOrDefault();
			if (lastElement == null) {
				notifications.Add(notification);
				return true;
			}
			else {
				// A repeat of the newest text is dropped unless more than 30 seconds later:
				// "Saved" at 10:00:00 then 10:00:20 is dropped, at 10:00:31 it is added.
				if (lastElement.text != notification.text || lastElement.date.AddSeconds(30) < notification.date) {
					notifications.Add(notification);
					return true;
				}
				else {
					notifications = notifications.ToList();
					return false;
				}
			}
		}

		public void Notify(NotificationItem item) {
			NotificationItem notification = null;
			bool addStatus = false;
			if (item != null) {
				addStatus = AddNotification(item);
				// After a successful add this is the item just appended.
				notification = notifications.LastOrDefault();
			}

			// Dropped repeats and null items are never shown.
			if (addStatus) {
				showNotification?.Invoke(notification);
			}
		}

		public System.Collections.Generic.IEnumerable<NotificationItem> GetNotifications() {
			// Entries with null, empty or whitespace text stay stored but are left out here.
			return notifications.Where(w => !string.IsNullOrWhiteSpace(w.text));
		}
	}
	public class NotificationItem : OnPropertyChange {
		public enum NotificationType { none, error, warn, ok, info }
		public enum DisplayMode { none, window, taskbar, both }

		private string _text;
		public string text {
			get { return _text; }
			set { _text = value; OnPropertyChanged(); }
		}

		private NotificationType _type;
		public NotificationType type {
			get { return _type; }
			set { _type = value; OnPropertyChanged(); }
		}

		public System.DateTime date { get; private set; }

		public DisplayMode mode { get; private set; }

		[JsonIgnore]
		public string dateStr => date.ToString("HH:mm:ss");

		[JsonIgnore]
		public ToolTipIcon icon {
			get {
				switch (type) {
					// The info and none types fall to the default and show no icon.
					case NotificationType.ok:
						return ToolTipIcon.Info;
					case NotificationType.error:
						return ToolTipIcon.Error;
					case NotificationType.warn:
						return ToolTipIcon.Warning;
					default:
						return ToolTipIcon.None;
				};
			}
		}

		public NotificationItem(NotificationType type, string text, DisplayMode mode = DisplayMode.both) {
			this.type = type;
			// Trailing periods are removed, so "Done." and "Done" count as the same text when
			// repeats are checked.
			this.text = text?.TrimEnd('.');
			this.date = System.DateTime.Now;
			this.mode = mode;
		}
	}
}
