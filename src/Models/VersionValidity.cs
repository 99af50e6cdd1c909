/*
 * Pairs a version string with a flag saying whether it is active.
 */
namespace TelemetryManager.Models
{
    class VersionValidity
    {
        public string version { get; set; }
        public bool active { get; set; }
    }
}
