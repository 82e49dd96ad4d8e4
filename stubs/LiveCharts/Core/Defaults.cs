// Stand-in for LiveCharts 0.9.7 that draws nothing; this file uses no WPF types.
using System;

namespace LiveCharts.Defaults
{
    public class ObservablePoint
    {
        public ObservablePoint()
        {
        }

        public ObservablePoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Unlike LiveCharts, setting X or Y here raises no change event.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class DateTimePoint
    {
        public DateTimePoint(DateTime dateTime, double value)
        {
            DateTime = dateTime;
            Value = value;
        }

        public DateTime DateTime { get; set; }
        public double Value { get; set; }
    }
}
