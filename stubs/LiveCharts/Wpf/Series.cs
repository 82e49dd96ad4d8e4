// Stand-in for LiveCharts 0.9.7 that draws nothing; this file builds against WPF.
using System.Windows;
using System.Windows.Media;
using LiveCharts.Definitions.Series;

namespace LiveCharts.Wpf
{
    public class LineSeries : FrameworkElement, ISeriesView
    {
        public static readonly DependencyProperty ValuesProperty =
            DependencyProperty.Register("Values", typeof(IChartValues), typeof(LineSeries));

        public IChartValues Values
        {
            get { return (IChartValues)GetValue(ValuesProperty); }
            set { SetValue(ValuesProperty, value); }
        }

        /// <summary>
        /// Unlike LiveCharts, these are plain properties rather than dependency properties, so
        /// bindings and styles cannot set them.
        /// </summary>
        public string Title { get; set; }
        public Brush Stroke { get; set; }
        public double StrokeThickness { get; set; }
        public DoubleCollection StrokeDashArray { get; set; }
        public Brush Fill { get; set; }
        public Geometry PointGeometry { get; set; }
        public double LineSmoothness { get; set; }
        public double AreaLimit { get; set; }
    }
}

namespace LiveCharts.Geared
{
    public class GLineSeries : LiveCharts.Wpf.LineSeries
    {
    }
}
