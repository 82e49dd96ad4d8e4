/*
 * Keeps a list of raw float readings and shows a window of them as LiveCharts points, with axis
 * bounds that raise PropertyChanged for binding. LoadValues rebuilds the window for an index range
 * and reuses the points it already has. ShiftValuesToTheLeft scrolls the window by one new
 * reading. Both end in setMinMax, which recomputes YMin and YMax over the window and moves the
 * two-point maxData and minData lines to span it. The three Progress reporters are the entry
 * points: Progress<T> runs its callback on the synchronization context captured when the model is
 * constructed.
 */
using LiveCharts;
using LiveCharts.Configurations;
using LiveCharts.Defaults;
using LiveCharts.Geared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using QuaroTo.Custom_Classes.Factory;

namespace QuaroTo.Custom_Classes.CustomCharts
{
    class DataModelLiveChartMeasured: System.ComponentModel.INotifyPropertyChanged
    {



        public DataModelLiveChartMeasured()
        {
            XMax = 1;
            XMin = 0;
            YMax = 1;
            YMin = 0;


            dataCollection = new List<float>();

            ChartValues = new GearedValues<ObservablePoint>();
            ChartValues.AsGearedValues().Quality = Quality.Medium;
            // Default growth rule for ShiftValuesToTheLeft: while the incoming index is below 20
            // the window gains one point per shift, and after that it keeps its length and only
            // scrolls. The series argument is ignored.
            graphMode = (list, ind) => ind < 20;

            DataMapper = new CartesianMapper<ObservablePoint>()
                .X((ObservablePoint point) => point.X)
                .Y((ObservablePoint point) => point.Y);

            maxData = new GearedValues<ObservablePoint>();
            minData = new GearedValues<ObservablePoint>();


            // Each guide line needs exactly two points, because setMinMax writes indexes 0 and 1
            // without checking the count.
            maxData.AddRange(new ObservablePoint[] { new ObservablePoint(0, 0), new ObservablePoint(0, 0) });
            minData.AddRange(new ObservablePoint[] { new ObservablePoint(0, 0), new ObservablePoint(0, 0) });

            // updateLoadReporter redraws from index 0 up to the reported index, while loadReporter
            // takes a two-element [min, max] array.
            updateShiftReporter = new Progress<int>((int index) => ShiftValuesToTheLeft(index, CancellationToken.None));
            updateLoadReporter = new Progress<int>((int index) => LoadValues(0, index, CancellationToken.None));
            loadReporter = new Progress<int[]>((int[] data) => LoadValues(data[0], data[1], CancellationToken.None));
        }

        public IProgress<int> updateShiftReporter;
        public IProgress<int> updateLoadReporter;
        public IProgress<int[]> loadReporter;

        public Func<GearedValues<ObservablePoint>, int, bool> graphMode;

        public GearedValues<ObservablePoint> maxData;
        public GearedValues<ObservablePoint> minData;

        public List<float> dataCollection;


        /// <summary>
        /// Window span at or above which LoadValues thins the points it newly adds; smaller spans
        /// add every point.
        /// </summary>
        public int softLimitMinimizationAlgorithm = 32;

        public int interval = 1;

        void setMinMax(int min, int max)
        {
            // Spans above 20 pad the guide lines by 3 on each side, so min 10 and max 40 give
            // lines from X 7 to 43; a span of 20 or less gets no padding.
            minData[0].X = min - (max - min > 20 ? 3 : 0);
            minData[1].X = max + (max - min > 20 ? 3 : 0);

            maxData[0].X = min - (max - min > 20 ? 3 : 0);
            maxData[1].X = max + (max - min > 20 ? 3 : 0);

            // If the range lies outside dataCollection or holds only NaN, GetRange or Min throws,
            // and the empty catch keeps the previous YMin and YMax, which the lines then reuse.
            try
            {
                YMin = dataCollection.GetRange(min, max - min + 1).Where(d => !float.IsNaN(d)).ToList().Min();
                YMax = dataCollection.GetRange(min, max - min + 1).Where(d => !float.IsNaN(d)).ToList().Max();
            } catch (Exception) { }

            maxData[0].Y = YMax;
            maxData[1].Y = YMax;

            minData[0].Y = YMin;
            minData[1].Y = YMin;
        }

        void LoadValues(int min, int max, CancellationToken cancellationToken)
        {
            try
            {
                // The static bounds always cover the whole collection, whatever window is
                // requested.
                XStaticMax = dataCollection.Count - 1;
                XStaticMin = 0;

                // A reversed range is swapped first, so the bounds below are clamped and published
                // in order.
                if (min > max)
                {
                    int temp = max;
                    max = min;
                    min = temp;
                }

                // Clamping keeps the loop inside the collection: a request for 5..500 on 100
                // readings loads 5..99.
                if (max >= dataCollection.Count) max = dataCollection.Count - 1;
                if (min <= 0) min = 0;

                XMax = max;
                XMin = min;


                int existingCount = ChartValues.Count();

                setMinMax(min, max);

                // Trailing points past the new span are removed first, so the reuse below only
                // touches indexes that still exist.
                if ((max - min) < existingCount)
                    for (int i = existingCount - 1; i > (max - min); i--)
                        ChartValues.RemoveAt(i);

                int k = 0;
                for (int i = min; i <= max; i += interval)
                {
                    ObservablePoint point = null;
                    // Existing points are overwritten in place and skip the thinning, so only
                    // points past the old count can be dropped.
                    if ((i - min) < existingCount)
                        point = ChartValues[k];
                    else
                        point = new ObservablePoint();

                    point.Y = TemperatureFactory.getTempertureFormatted(dataCollection[i]);
                    point.X = i;
                    k++;
                    if ((i - min) < existingCount)
                        continue;

                    // In a wide window a new point is added only when both neighbours lie inside
                    // the range and the three readings don't form a straight line; for example 1,
                    // 2, 3 or 4, 4, 4 drop the middle reading. The first and last index of the
                    // range fail the neighbour check.
                    if ((max - min) >= softLimitMinimizationAlgorithm)
                    {
                        if (i - 1 < min || i + 1 > max)
                            continue;
                        float previous = dataCollection[i - 1];
                        float current = dataCollection[i];
                        float next = dataCollection[i + 1];
                        if (previous == current && current == next)
                            continue;
                        if ((current - previous) == (next - current))
                            continue;
                    }

                    ChartValues.Add(point);
                }
            }
            catch (Exception ev)
            { 
                // Out-of-range errors end the load without logging; every other exception is
                // logged.
                if (ev is System.ArgumentOutOfRangeException)
                    return;
                ExceptionLogger.LogError(ev, true);
                Logger.Error("QuaroTo.Custom_Classes.CustomCharts.DataModelLiveChartMeasured.LoadValues()");
                return;
            }

        }

        private void ShiftValuesToTheLeft(int temp_index, CancellationToken cancellationToken)
        {

            // Inserting at the front grows the window by one, and the copy loop then fills the new
            // point from its neighbour.
            if (graphMode(this.ChartValues, temp_index))
            {
                this.ChartValues.Insert(0, new ObservablePoint());
            }

            // Each point takes the coordinates of the next one, which drops the oldest reading
            // from the front and frees the last slot for the new reading.
            for (int i = 0; i < this.ChartValues.Count - 1; i++)
            {
                cancellationToken.ThrowIfCancellationRequested();
                var t1 = ChartValues[i];
                var t2 = ChartValues[i + 1];
                t1.X = t2.X;
                t1.Y = t2.Y;
            }

            var t = ChartValues[ChartValues.Count - 1];
            t.X = temp_index;
            t.Y = TemperatureFactory.getTempertureFormatted(dataCollection[temp_index]);


            // The window now runs from the first remaining point's X to the new index, and
            // setMinMax moves the guide lines to match.
            XMax = temp_index;
            XMin = Convert.ToInt32(ChartValues[0].X);
            setMinMax(Convert.ToInt32(ChartValues[0].X), temp_index);
        }

        private int xMax;
        private int xMin;

        /// <summary>
        /// Visible window bounds, set by LoadValues and ShiftValuesToTheLeft.
        /// </summary>
        public int XMax { get { return xMax; } set { xMax = value; OnPropertyChanged("XMax"); } }
        public int XMin { get { return xMin; } set { xMin = value; OnPropertyChanged("XMin"); } }

        private int xStaticMax = 1;
        private int xStaticMin = 0;

        /// <summary>
        /// Full extent of dataCollection, from 0 to Count - 1, refreshed on each LoadValues.
        /// </summary>
        public int XStaticMax { get { return xStaticMax; } set { xStaticMax = value; OnPropertyChanged("XStaticMax"); } }
        public int XStaticMin { get { return xStaticMin; } set { xStaticMin = value; OnPropertyChanged("XStaticMin"); } }

        private float yMax;
        private float yMin;
        private object dataMapper;

        public float YMax { get { return yMax; } set { yMax = value; OnPropertyChanged("YMax"); } }
        public float YMin { get { return yMin; } set { yMin = value; OnPropertyChanged("YMin"); } }
        public object DataMapper { get { return dataMapper; } set { dataMapper = value; OnPropertyChanged("DataMapper"); } }
        public GearedValues<ObservablePoint> ChartValues { get; set; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) { PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }

    }
}
