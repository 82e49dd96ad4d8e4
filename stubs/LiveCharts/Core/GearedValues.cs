// Stand-in for LiveCharts 0.9.7 that draws nothing; this file uses no WPF types.
using System.Collections.Generic;

namespace LiveCharts.Geared
{
    public enum Quality
    {
        Low,
        Medium,
        High
    }

    public class GearedValues<T> : ChartValues<T>
    {
        public Quality Quality { get; set; } = Quality.Medium;

        public GearedValues<T> WithQuality(Quality quality)
        {
            Quality = quality;
            return this;
        }
    }

    public static class GearedValuesExtensions
    {
        /// <summary>
        /// Returns the values themselves when they already are GearedValues, otherwise a new
        /// GearedValues holding a copy of them.
        /// </summary>
        public static GearedValues<T> AsGearedValues<T>(this IEnumerable<T> values)
        {
            GearedValues<T> geared = values as GearedValues<T>;
            if (geared != null)
                return geared;

            geared = new GearedValues<T>();
            geared.AddRange(values);
            return geared;
        }
    }
}
