using System;
using System.ComponentModel;
using System.Linq;
using QuaroTo.Custom_Classes.CustomCharts;
using Xunit;

namespace GalroNex.Tests
{
    /// <summary>
    /// The model under the live session's and the record view's charts. It is built on the UI
    /// thread, so its reporters run there, as they do under the chart.
    /// </summary>
    public class ChartModelTests
    {
        private static readonly float[] Data = { 20f, 25f, 21f, 30f, float.NaN, 19f, 24f, 23f, 26f, 27f };

        public ChartModelTests()
        {
            _ = TestApp.Form;
        }

        private static DataModelLiveChartMeasured model(params float[] data)
        {
            DataModelLiveChartMeasured model = TestApp.Ui(() => new DataModelLiveChartMeasured());
            model.dataCollection.AddRange(data);
            return model;
        }

        // Reports from the test thread and waits until the model has run the report on the UI
        // thread; it runs as one message, so a change seen from there is the whole update.
        private static void report(DataModelLiveChartMeasured model, Action report)
        {
            int changes = 0;
            PropertyChangedEventHandler count = (sender, e) => changes++;
            model.PropertyChanged += count;
            report();
            Assert.True(TestApp.WaitFor(() => changes > 0));
            model.PropertyChanged -= count;
        }

        private static void load(DataModelLiveChartMeasured model, int min, int max)
        {
            report(model, () => model.loadReporter.Report(new[] { min, max }));
        }

        private static double[] xs(DataModelLiveChartMeasured model)
        {
            return model.ChartValues.Select(p => p.X).ToArray();
        }

        [Fact]
        public void LoadShowsTheAskedWindowWithItsBoundsAndGuideLines()
        {
            DataModelLiveChartMeasured chart = model(Data);
            load(chart, 0, 9);
            load(chart, 2, 6);

            Assert.Equal(new double[] { 2, 3, 4, 5, 6 }, xs(chart));
            Assert.Equal(Data.Skip(2).Take(5).Select(t => (double)t), chart.ChartValues.Select(p => p.Y));
            Assert.Equal(new[] { 2, 6, 0, 9 }, new[] { chart.XMin, chart.XMax, chart.XStaticMin, chart.XStaticMax });
            // The NaN at index 4 is left out of the bounds.
            Assert.Equal(new[] { 19f, 30f }, new[] { chart.YMin, chart.YMax });
            Assert.Equal(new double[] { 2, 19, 6, 19 }, chart.minData.SelectMany(p => new[] { p.X, p.Y }));
            Assert.Equal(new double[] { 2, 30, 6, 30 }, chart.maxData.SelectMany(p => new[] { p.X, p.Y }));
        }

        [Fact]
        public void LoadClampsTheWindowToTheData()
        {
            DataModelLiveChartMeasured chart = model(Enumerable.Range(0, 25).Select(i => 20f + i % 3).ToArray());
            load(chart, -5, 50);

            Assert.Equal(Enumerable.Range(0, 25).Select(i => (double)i), xs(chart));
            Assert.Equal(new[] { 0, 24 }, new[] { chart.XMin, chart.XMax });
            // Over 20 indices the guide lines reach 3 further on each side.
            Assert.Equal(new double[] { -3, 27 }, chart.minData.Select(p => p.X));
            Assert.Equal(new double[] { -3, 27 }, chart.maxData.Select(p => p.X));
        }

        [Fact]
        public void LoadSwapsAReversedRange()
        {
            DataModelLiveChartMeasured chart = model(Data);
            load(chart, 6, 2);

            Assert.Equal(new double[] { 2, 3, 4, 5, 6 }, xs(chart));
            Assert.Equal(new[] { 19f, 30f }, new[] { chart.YMin, chart.YMax });
            Assert.Equal(new double[] { 2, 6 }, chart.minData.Select(p => p.X));
        }

        [Fact]
        public void ShiftGrowsTheSeriesUntilTheGraphModeSaysStopThenSlides()
        {
            DataModelLiveChartMeasured chart = model(Data);
            chart.graphMode = (values, index) => index < 3;
            for (int index = 0; index < 6; index++)
            {
                report(chart, () => chart.updateShiftReporter.Report(index));
                Assert.Equal(Math.Min(index + 1, 3), chart.ChartValues.Count);
            }

            Assert.Equal(new double[] { 3, 4, 5 }, xs(chart));
            Assert.Equal(new double[] { 30, double.NaN, 19 }, chart.ChartValues.Select(p => p.Y));
            Assert.Equal(new[] { 3, 5 }, new[] { chart.XMin, chart.XMax });
            Assert.Equal(new[] { 19f, 30f }, new[] { chart.YMin, chart.YMax });
        }

        [Fact]
        public void ThinningDropsFlatAndEvenlySteppingPointsOnlyOnLongSpans()
        {
            // 20..23 step evenly, 25 is flat from 4 to 8, then 20 and 22 alternate up to index 32.
            float[] data = new[] { 20f, 21f, 22f, 23f, 25f, 25f, 25f, 25f }
                .Concat(Enumerable.Range(8, 25).Select(i => i % 2 == 0 ? 20f : 22f)).ToArray();

            DataModelLiveChartMeasured chart = model(data);
            load(chart, 0, 32);
            // The ends are dropped too; 3, 4 and 7 border a change of step.
            Assert.Equal(new double[] { 3, 4 }.Concat(Enumerable.Range(7, 25).Select(i => (double)i)), xs(chart));

            chart = model(data);
            load(chart, 0, 31);
            Assert.Equal(Enumerable.Range(0, 32).Select(i => (double)i), xs(chart));
        }
    }
}
