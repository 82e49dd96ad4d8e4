// Stand-in for LiveCharts 0.9.7 that draws nothing; this file uses no WPF types.
using System;
using LiveCharts.Definitions.Series;

namespace LiveCharts.Helpers
{
    public static class Extentions
    {
        /// <summary>
        /// The point of the series whose coordinate along the axis is nearest to value; null when
        /// the series has no point with such a coordinate. Ties go to the earlier point.
        /// </summary>
        public static ChartPoint ClosestPointTo(this ISeriesView series, double value, AxisOrientation orientation)
        {
            if (series == null || series.Values == null)
                return null;

            ChartPoint closest = null;
            double closestDistance = double.PositiveInfinity;
            foreach (object item in series.Values)
            {
                ChartPoint point = ChartPoint.Of(item);
                if (point == null)
                    continue;

                double coordinate = orientation == AxisOrientation.X ? point.X : point.Y;
                double distance = Math.Abs(coordinate - value);
                // NaN coordinates never compare smaller, so they are skipped.
                if (distance < closestDistance)
                {
                    closest = point;
                    closestDistance = distance;
                }
            }
            return closest;
        }
    }
}
