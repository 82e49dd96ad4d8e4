using System;

namespace QuaroTo.Custom_Classes
{
    internal static class DoubleFactory
    {
        /// <summary>
        /// Seconds from the start as a time of day on DateTime.MinValue: 75 gives 00:01:15.
        /// </summary>
        public static DateTime secondsToTime(int seconds)
        {
            return DateTime.MinValue.AddSeconds(seconds);
        }
    }
}
