// Stand-in for LiveCharts 0.9.7 that draws nothing; this file uses no WPF types.
using System.Collections.ObjectModel;
using LiveCharts.Definitions.Series;

namespace LiveCharts.Definitions.Series
{
    public interface ISeriesView
    {
        IChartValues Values { get; set; }
    }
}

namespace LiveCharts
{
    public class SeriesCollection : ObservableCollection<ISeriesView>
    {
    }
}
