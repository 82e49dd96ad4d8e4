/*
 * Checks that ExceptionLogger writes a log file and names its path in the notification line unless
 * asked to stay quiet, and that a notification sent from a worker thread reaches the main window.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using QuaroTo.Custom_Classes;
using QuaroTo.Custom_Classes.Support;
using Xunit;

namespace GalroNex.Tests
{
    public class LogTests
    {
        [Fact]
        public void ErrorLogIsWrittenAndNamedUnlessQuiet()
        {
            Exception error = new InvalidOperationException("log me " + Guid.NewGuid());
            TestApp.Ui(() => ExceptionLogger.LogError(error));
            // Formatting with an empty path leaves only the fixed text, so the rest of the
            // notification is the log file's path.
            string prefix = string.Format(ApplicationLanguage.CREATED_ERROR_LOG, "");
            Assert.StartsWith(prefix, TestApp.Notification());
            Assert.Contains(error.Message, File.ReadAllText(TestApp.Notification().Substring(prefix.Length)));

            TestApp.Ui(() =>
            {
                NotificationManager.Instance.SendInfoNotification("before");
                ExceptionLogger.LogError(error, true);
            });
            // The quiet call leaves the earlier notification in place.
            Assert.Equal("before", TestApp.Notification());
        }

        [Fact]
        public void NotificationFromAWorkerThreadReachesTheMainWindow()
        {
            _ = TestApp.Form;
            Task.Run(() => NotificationManager.Instance.SendAlertNotification("from a worker")).Wait();
            Assert.True(TestApp.WaitFor(() => TestApp.Notification() == "from a worker"));
        }
    }
}
