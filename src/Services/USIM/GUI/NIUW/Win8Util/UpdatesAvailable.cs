/*
 * Shows a Windows toast notification with a title and a message, then blocks the caller until the
 * toast is clicked, dismissed or fails, or 30 seconds pass. Show builds the toast XML, attaches
 * three handlers, displays the toast and polls an AutoResetEvent. Each handler stores an
 * UpdatesAvailableAction in the shared Action property and signals that event, and Show returns
 * whatever Action holds.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using TELRAVIK.UpdateWizard.Common;
using Windows.Data.Xml.Dom;
using Windows.UI.Notifications;

namespace TELRAVIK.UpdateWizard.Win8Util
{
    public class UpdatesAvailable : IUpdatesAvailable
    {
        private const string ApplicationId = "Contoso.UpdateService";
        private UpdatesAvailableAction Action { get; set; }
        private AutoResetEvent waitHandle;

        public UpdatesAvailable()
        {
            Action = default(UpdatesAvailableAction);
            waitHandle = null;
        }

        public UpdatesAvailableAction Show(string title, string message)
        {
            //Construct the notification.
            XmlDocument toastXml = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastText02);

            //ToastText02 doesn't explicitly set the duration.
            XmlNodeList toast = toastXml.GetElementsByTagName("toast");
            // Setting duration to "long" asks the system to keep the toast on screen longer than
            // the default duration.
            XmlAttribute durationAttr = toastXml.CreateAttribute("duration");
            durationAttr.NodeValue = "long";
            toast[0].Attributes.SetNamedItem(durationAttr);

            //Fill in notification text
            XmlNodeList text = toastXml.GetElementsByTagName("text");
            // The ToastText02 template has two text elements: item 0 takes the title and item 1
            // takes the message.
            IXmlNode titleNode = text.Item(0);
            titleNode.AppendChild(toastXml.CreateTextNode(title));

            IXmlNode messageNode = text.Item(1);
            messageNode.AppendChild(toastXml.CreateTextNode(message));

            ToastNotification toastNotification = new ToastNotification(toastXml);

            // The event is created before the handlers are attached and the toast is shown, so a
            // handler that runs right away finds a handle to signal; the handlers' null checks
            // cover the time before any Show call.
            waitHandle = new AutoResetEvent(false);
            toastNotification.Activated += Activated;
            toastNotification.Dismissed += Dismissed;
            toastNotification.Failed += Failed;

            ToastNotifier toastNotifier = ToastNotificationManager.CreateToastNotifier(ApplicationId);

            //Show the notification
            toastNotifier.Show(toastNotification);

            //Wait until one of the event handlers is triggered or a timeout expires.
            //The windows notifications API uses callbacks to deliver the result.
            bool waitResult = false;
            int waitTimeMs = 30000;
            int waitInterval = 100;
            // With these values there are at most 30000 / 100 = 300 waits of 100 ms each, and the
            // loop stops early once a handler sets the event.
            for (int time = 0; !waitResult && time < waitTimeMs; time += waitInterval)
            {
                // Processes pending window messages on this thread between the short waits.
                Application.DoEvents();
                waitResult = waitHandle.WaitOne(waitInterval);
            }
            //If we timed out assume the installer was closed.
            if (!waitResult)
            {
                // If no handler signals within 30 seconds, the result is Closed, the same as a
                // dismissal by system timeout.
                Action = UpdatesAvailableAction.Closed;
            }
            return Action;
        }

        private void Activated(ToastNotification sender, object e)
        {
            Action = UpdatesAvailableAction.Run;
            if (waitHandle != null)
            {
                waitHandle.Set();
            }
        }

        private void Dismissed(ToastNotification sender, object e)
        {
            ToastDismissedEventArgs dismissed = (ToastDismissedEventArgs)e;
            // A system timeout maps to Closed, and any other dismissal reason maps to Ignored.
            if (dismissed.Reason == ToastDismissalReason.TimedOut)
            {
                Action = UpdatesAvailableAction.Closed;
            }
            else
            {
                Action = UpdatesAvailableAction.Ignored;
            }
            if (waitHandle != null)
            {
                waitHandle.Set();
            }
        }

        private void Failed(ToastNotification sender, object e)
        {
            // Signalling here as well ends Show's wait, and Show then returns Error.
            Action = UpdatesAvailableAction.Error;
            if (waitHandle != null)
            {
                waitHandle.Set();
            }
        }
    }
}
