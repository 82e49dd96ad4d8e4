using System;
using System.IO;
using QuaroTo.Custom_Classes.Support;

namespace QuaroTo.Custom_Classes
{
    /// <summary>
    /// Writes each exception to its own file in the Logs folder beside the program.
    /// </summary>
    internal static class ExceptionLogger
    {
        public static void LogError(Exception ex)
        {
            LogError(ex, false);
        }

        /// <summary>
        /// Quiet skips the notification that names the written file.
        /// </summary>
        public static void LogError(Exception ex, bool quiet)
        {
            Logger.Error(ex);
            try
            {
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Logs");
                Directory.CreateDirectory(folder);
                string path = Path.Combine(folder, "error_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".log");
                File.WriteAllText(path, DateTime.Now + Environment.NewLine + ex);
                if (!quiet)
                    NotificationManager.Instance.SendErrorNotification(string.Format(ApplicationLanguage.CREATED_ERROR_LOG, path));
            }
            catch (Exception e)
            {
                Logger.Error("Could not write the error log: ", e.Message);
            }
        }
    }
}
