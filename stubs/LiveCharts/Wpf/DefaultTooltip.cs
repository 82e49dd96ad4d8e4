// Stand-in for LiveCharts 0.9.7 that draws nothing; this file builds against WPF.
using System.Windows.Controls;

namespace LiveCharts.Wpf
{
    public class DefaultTooltip : UserControl
    {
        public TooltipSelectionMode SelectionMode { get; set; }
        public bool ShowTitle { get; set; }
        public bool ShowSeries { get; set; }
    }
}
