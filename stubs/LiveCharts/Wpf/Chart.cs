// Stand-in for LiveCharts 0.9.7 that draws nothing; this file builds against WPF.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LiveCharts.Wpf.Charts.Base
{
    public abstract class Chart : FrameworkElement
    {
        public static readonly DependencyProperty ScrollHorizontalFromProperty =
            DependencyProperty.Register("ScrollHorizontalFrom", typeof(double), typeof(Chart), new PropertyMetadata(0d));

        public static readonly DependencyProperty ScrollHorizontalToProperty =
            DependencyProperty.Register("ScrollHorizontalTo", typeof(double), typeof(Chart), new PropertyMetadata(0d));

        private AxesCollection axisX;
        private AxesCollection axisY;

        protected Chart()
        {
            Series = new SeriesCollection();
            AxisX = new AxesCollection();
            AxisY = new AxesCollection();
        }

        public double ScrollHorizontalFrom
        {
            get { return (double)GetValue(ScrollHorizontalFromProperty); }
            set { SetValue(ScrollHorizontalFromProperty, value); }
        }

        public double ScrollHorizontalTo
        {
            get { return (double)GetValue(ScrollHorizontalToProperty); }
            set { SetValue(ScrollHorizontalToProperty, value); }
        }

        /// <summary>
        /// In LiveCharts these settings are dependency properties that redraw the chart on change.
        /// Here they are plain properties, so bindings and styles cannot set them and nothing
        /// updates.
        /// </summary>
        public SeriesCollection Series { get; set; }

        public AxesCollection AxisX
        {
            get { return axisX; }
            set { axisX = Adopt(value); }
        }

        public AxesCollection AxisY
        {
            get { return axisY; }
            set { axisY = Adopt(value); }
        }

        public ScrollMode ScrollMode { get; set; }
        public Brush ScrollBarFill { get; set; }
        public UserControl DataTooltip { get; set; }
        public bool Hoverable { get; set; } = true;
        public bool DisableAnimations { get; set; }

        private AxesCollection Adopt(AxesCollection axes)
        {
            if (axes != null)
                axes.Chart = this;
            return axes;
        }
    }
}

namespace LiveCharts.Wpf
{
    public class CartesianChart : Charts.Base.Chart
    {
    }
}
