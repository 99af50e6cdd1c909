/*
 * Carries a single version string, with no behaviour of its own.
 */
namespace TelemetryManager.Models
{
    class AppVersion
    {
        public string version { get; set; }
    }
}
