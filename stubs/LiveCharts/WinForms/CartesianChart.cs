// Stand-in for LiveCharts 0.9.7 that draws nothing; this file builds against WPF and WinForms.
using System.Windows.Forms;
using LiveCharts.Wpf;

namespace LiveCharts.WinForms
{
    /// <summary>
    /// A WinForms control around a WPF chart, Base, to which every chart setting goes.
    /// </summary>
    public class CartesianChart : Control
    {
        public CartesianChart()
        {
            // The WPF chart is only kept in Base here. The library's WinForms chart derives from
            // ElementHost and hosts it as its child.
            Base = new LiveCharts.Wpf.CartesianChart();
        }

        public LiveCharts.Wpf.CartesianChart Base { get; private set; }

        public SeriesCollection Series
        {
            get { return Base.Series; }
            set { Base.Series = value; }
        }

        public AxesCollection AxisX
        {
            get { return Base.AxisX; }
            set { Base.AxisX = value; }
        }

        public AxesCollection AxisY
        {
            get { return Base.AxisY; }
            set { Base.AxisY = value; }
        }

        public ScrollMode ScrollMode
        {
            get { return Base.ScrollMode; }
            set { Base.ScrollMode = value; }
        }

        public System.Windows.Media.Brush ScrollBarFill
        {
            get { return Base.ScrollBarFill; }
            set { Base.ScrollBarFill = value; }
        }

        public System.Windows.Controls.UserControl DataTooltip
        {
            get { return Base.DataTooltip; }
            set { Base.DataTooltip = value; }
        }

        public bool Hoverable
        {
            get { return Base.Hoverable; }
            set { Base.Hoverable = value; }
        }

        public bool DisableAnimations
        {
            get { return Base.DisableAnimations; }
            set { Base.DisableAnimations = value; }
        }
    }
}
