// Stand-in for the LiveCharts library: one line of a chart.
using System.Collections;

namespace LiveCharts.Wpf
{
    public class LineSeries
    {
        public IList Values { get; set; }
    }
}
