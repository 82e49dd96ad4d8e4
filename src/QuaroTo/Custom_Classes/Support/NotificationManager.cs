/*
 * Routes status messages to the main window's notification line, logging each one and coloring it
 * by kind: dark green for info, dark orange for alert and firebrick for error. The shared instance
 * is created on first use. Send fetches the label through the environment's form manager and sets
 * its text and color.
 */
using System.Drawing;
using System.Windows.Forms;
using GalroNex.Custom_Classes;

namespace QuaroTo.Custom_Classes.Support
{
    /// <summary>
    /// Shows info, alert and error lines on the main window's notification line, from any thread.
    /// </summary>
    internal class NotificationManager
    {
        private static NotificationManager instance;
        public static NotificationManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new NotificationManager();
                return instance;
            }
        }

        public void SendInfoNotification(string text) { Send(text, Color.DarkGreen); }
        public void SendAlertNotification(string text) { Send(text, Color.DarkOrange); }
        public void SendErrorNotification(string text) { Send(text, Color.Firebrick); }

        private void Send(string text, Color color)
        {
            Logger.Info("Notification: ", text);
            Label line = OBBENIAEnvironment.Instance.GetFormManager().getNotificationLine();
            MethodInvoker show = () =>
            {
                line.ForeColor = color;
                line.Text = text;
            };
            // Off the label's thread, BeginInvoke queues the update on that thread and returns at
            // once, so the caller does not wait for the label to change.
            if (line.InvokeRequired)
                line.BeginInvoke(show);
            else
                show();
        }
    }
}
