// Stand-in for Windows.UI.Notifications, the Windows-only toast platform: Show prints the toast,
// then one line of standard input answers it (activate, dismiss, timeout, fail, or none).
using System;
using System.Threading;
using Windows.Data.Xml.Dom;

namespace Windows.UI.Notifications
{
    public enum ToastTemplateType
    {
        ToastText02
    }

    public enum ToastDismissalReason
    {
        UserCanceled,
        TimedOut
    }

    public class ToastDismissedEventArgs
    {
        public ToastDismissalReason Reason { get; set; }
    }

    public static class ToastNotificationManager
    {
        /// <summary>
        /// Ignores the type; the platform's ToastText02 template nests its text elements in visual
        /// and binding.
        /// </summary>
        public static XmlDocument GetTemplateContent(ToastTemplateType type)
        {
            XmlDocument template = new XmlDocument();
            template.LoadXml("<toast><text/><text/></toast>");
            return template;
        }

        public static ToastNotifier CreateToastNotifier(string applicationId)
        {
            return new ToastNotifier();
        }
    }

    public class ToastNotifier
    {
        /// <summary>
        /// Prints the XML instead of displaying a toast, then answers from one console line on a
        /// background thread.
        /// </summary>
        public void Show(ToastNotification notification)
        {
            Console.WriteLine(notification.Content.GetXml());
            new Thread(notification.Answer) { IsBackground = true }.Start();
        }
    }

    public class ToastNotification
    {
        public event Action<ToastNotification, object> Activated;
        public event Action<ToastNotification, object> Dismissed;
        public event Action<ToastNotification, object> Failed;

        public ToastNotification(XmlDocument content)
        {
            Content = content;
        }

        public XmlDocument Content { get; private set; }

        internal void Answer()
        {
            switch (Console.ReadLine())
            {
                case "activate":
                    Activated(this, null);
                    break;
                case "dismiss":
                    Dismissed(this, new ToastDismissedEventArgs());
                    break;
                case "timeout":
                    Dismissed(this, new ToastDismissedEventArgs { Reason = ToastDismissalReason.TimedOut });
                    break;
                case "fail":
                    Failed(this, null);
                    break;
            }
        }
    }
}
