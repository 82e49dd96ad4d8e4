// Stand-in for LiveCharts 0.9.7 that draws nothing; this file uses no WPF types.
using System;

namespace LiveCharts.Configurations
{
    /// <summary>
    /// Tells how a value of type T lies on the X and Y axes.
    /// </summary>
    public class CartesianMapper<T>
    {
        private Func<T, double> x;
        private Func<T, double> y;

        public CartesianMapper<T> X(Func<T, double> x)
        {
            this.x = x;
            return this;
        }

        public CartesianMapper<T> Y(Func<T, double> y)
        {
            this.y = y;
            return this;
        }

        internal ChartPoint Map(T value)
        {
            return new ChartPoint(x(value), y(value));
        }
    }
}
