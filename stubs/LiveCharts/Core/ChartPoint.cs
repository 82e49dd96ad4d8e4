// Stand-in for LiveCharts 0.9.7 that draws nothing; this file uses no WPF types.
using LiveCharts.Configurations;
using LiveCharts.Defaults;

namespace LiveCharts
{
    /// <summary>
    /// A value of a series in chart coordinates.
    /// </summary>
    public class ChartPoint
    {
        private static readonly CartesianMapper<ObservablePoint> observablePoints =
            new CartesianMapper<ObservablePoint>().X(point => point.X).Y(point => point.Y);

        // A DateTimePoint lies at its DateTime's ticks on X.
        private static readonly CartesianMapper<DateTimePoint> dateTimePoints =
            new CartesianMapper<DateTimePoint>().X(point => point.DateTime.Ticks).Y(point => point.Value);

        internal ChartPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; private set; }
        public double Y { get; private set; }

        /// <summary>
        /// The chart coordinates of a value of a series, or null for a type that has no mapping.
        /// </summary>
        internal static ChartPoint Of(object value)
        {
            if (value is ObservablePoint)
                return observablePoints.Map((ObservablePoint)value);
            if (value is DateTimePoint)
                return dateTimePoints.Map((DateTimePoint)value);
            return null;
        }
    }
}
