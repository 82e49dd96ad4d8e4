// Stand-in for LiveCharts 0.9.7 that draws nothing; this file uses no WPF types.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LiveCharts
{
    /// <summary>
    /// The values of a series, seen without their item type.
    /// </summary>
    public interface IChartValues : IList
    {
    }

    public class ChartValues<T> : ObservableCollection<T>, IChartValues
    {
        public void AddRange(IEnumerable<T> values)
        {
            foreach (T value in values)
                Add(value);
        }
    }
}
