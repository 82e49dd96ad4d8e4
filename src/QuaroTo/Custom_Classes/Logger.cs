using System;
using System.Linq;

namespace QuaroTo.Custom_Classes
{
    /// <summary>
    /// Writes one line per call to the console: time, level and the parts joined without
    /// separator.
    /// </summary>
    internal static class Logger
    {
        public static void Debug(params object[] parts) { Write("DEBUG", parts); }
        public static void Info(params object[] parts) { Write("INFO", parts); }
        public static void Warn(params object[] parts) { Write("WARN", parts); }
        public static void Error(params object[] parts) { Write("ERROR", parts); }

        private static void Write(string level, object[] parts)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " [" + level + "] " + string.Concat(parts.Select(p => p ?? "null")));
        }
    }
}
