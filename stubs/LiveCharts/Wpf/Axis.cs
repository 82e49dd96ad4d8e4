// Stand-in for LiveCharts 0.9.7 that draws nothing; this file builds against WPF.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using LiveCharts.Wpf.Charts.Base;

namespace LiveCharts.Wpf
{
    public class Axis : FrameworkElement
    {
        /// <summary>
        /// NaN, the default, leaves the limit to the data.
        /// </summary>
        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(double), typeof(Axis), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(double), typeof(Axis), new PropertyMetadata(double.NaN));

        public double MinValue
        {
            get { return (double)GetValue(MinValueProperty); }
            set { SetValue(MinValueProperty, value); }
        }

        public double MaxValue
        {
            get { return (double)GetValue(MaxValueProperty); }
            set { SetValue(MaxValueProperty, value); }
        }

        public string Title { get; set; }
        public Func<double, string> LabelFormatter { get; set; }
        public bool ShowLabels { get; set; } = true;
        public bool IsMerged { get; set; }
        public Brush Foreground { get; set; }
        public Separator Separator { get; set; }
    }

    public class Separator : FrameworkElement
    {
        public double Step { get; set; }
    }

    public class AxesCollection : ObservableCollection<Axis>
    {
        /// <summary>
        /// The chart these axes belong to, set when the collection is given to a chart.
        /// </summary>
        public Chart Chart { get; internal set; }
    }
}
