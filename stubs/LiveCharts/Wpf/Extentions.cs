// Stand-in for LiveCharts 0.9.7 that draws nothing; this file builds against WPF.
using System.Collections.ObjectModel;
using System.Windows;
using LiveCharts.Definitions.Series;
using LiveCharts.Wpf.Charts.Base;

namespace LiveCharts.Wpf
{
    public static class Extentions
    {
        /// <summary>
        /// Turns a point in the chart's pixels into chart values. The whole chart is taken as the
        /// plot area, spanning the first axis' MinValue to MaxValue, or the data's range where a
        /// limit is NaN; Y grows upwards. A chart not laid out yet gives NaN.
        /// </summary>
        public static Point ConvertToChartValues(this Chart chart, Point screenPoint)
        {
            double xMin, xMax, yMin, yMax;
            Limits(chart, chart.AxisX, AxisOrientation.X, out xMin, out xMax);
            Limits(chart, chart.AxisY, AxisOrientation.Y, out yMin, out yMax);

            return new Point(
                Scale(screenPoint.X / chart.ActualWidth, xMin, xMax),
                Scale(1 - screenPoint.Y / chart.ActualHeight, yMin, yMax));
        }

        private static double Scale(double fraction, double min, double max)
        {
            if (double.IsNaN(fraction) || double.IsInfinity(fraction))
                return double.NaN;
            return min + fraction * (max - min);
        }

        private static void Limits(Chart chart, Collection<Axis> axes, AxisOrientation orientation, out double min, out double max)
        {
            min = double.NaN;
            max = double.NaN;
            if (axes != null && axes.Count > 0)
            {
                min = axes[0].MinValue;
                max = axes[0].MaxValue;
            }
            if (!double.IsNaN(min) && !double.IsNaN(max))
                return;

            double dataMin = double.PositiveInfinity;
            double dataMax = double.NegativeInfinity;
            foreach (ISeriesView series in chart.Series)
            {
                if (series.Values == null)
                    continue;
                foreach (object value in series.Values)
                {
                    ChartPoint point = ChartPoint.Of(value);
                    if (point == null)
                        continue;
                    double coordinate = orientation == AxisOrientation.X ? point.X : point.Y;
                    if (double.IsNaN(coordinate))
                        continue;
                    if (coordinate < dataMin)
                        dataMin = coordinate;
                    if (coordinate > dataMax)
                        dataMax = coordinate;
                }
            }
            if (dataMin > dataMax)
                return;

            if (double.IsNaN(min))
                min = dataMin;
            if (double.IsNaN(max))
                max = dataMax;
        }
    }
}
