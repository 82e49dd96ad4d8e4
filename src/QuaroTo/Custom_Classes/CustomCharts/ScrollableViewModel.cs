/*
 * Holds the state for a scrolling time-based chart: a geared list of time/temperature points, the
 * visible x-axis window From/To in ticks, and a formatter that shows those ticks as clock time.
 * Each insert call appends a point and moves the window so that it ends at the new point and spans
 * at most eleven seconds.
 */
using LiveCharts.Defaults;
using LiveCharts.Geared;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using QuaroTo.Custom_Classes.Factory;

namespace QuaroTo.Custom_Classes.CustomCharts
{
    public class ScrollableViewModel
    {
        public object Mapper { get; set; }
        public GearedValues<DateTimePoint> Values { get; set; }//DATA CHARTED
        public double From { get; set; }
        public double To { get; set; }
        public Func<double, string> Formatter { get; set; }

        public ScrollableViewModel()
        {
            var dailyMap = new List<DateTimePoint>(); //Dayly

            // The axis value is read as DateTime ticks, which matches the tick values that insert
            // writes to From and To.
            Formatter = x => new DateTime((long)x).ToString("HH:mm:ss"); //Time Set up 

            // The list starts empty and has no points until insert is called.
            Values = dailyMap.AsGearedValues().WithQuality(LiveCharts.Geared.Quality.High);

            //Ofset the graph on the x axis
            From = double.NaN;
            To = double.NaN;

        }

        public void insert(int seconds, float temp)
        {
            Values.Add(new DateTimePoint(DoubleFactory.secondsToTime(seconds), temp));
            // From stays NaN until more than eleven seconds have been inserted. For example,
            // seconds = 20 puts From at the time for 9 and To at the time for 20, while seconds =
            // 5 only moves To.
            if (seconds>11)
                From = DoubleFactory.secondsToTime(seconds - 11).Ticks;

            To = DoubleFactory.secondsToTime(seconds).Ticks;
        }
    }
}
