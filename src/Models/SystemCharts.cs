/*
 * Chart data for a system: labelled value series for total, server and car, plus current and last
 * month figures as decimals.
 */
namespace TelemetryManager.Models
{
    class SystemCharts
    {
        public MyChartSerie total { get; set; }
        public MyChartSerie server { get; set; }
        public MyChartSerie car { get; set; }
        public decimal current_month { get; set; }
        public decimal last_month { get; set; }
    }
    class MyChartSerie
    {
        public string[] labels { get; set; }
        public decimal[] values { get; set; }
    }
}
