// Stand-in for the LiveCharts library: the series a chart draws, and the values of one series.
using System.Collections.Generic;
using LiveCharts.Wpf;

namespace LiveCharts
{
    public class SeriesCollection : List<LineSeries>
    {
    }

    public class ChartValues<T> : List<T>
    {
        public ChartValues(IEnumerable<T> values) : base(values)
        {
        }
    }
}
