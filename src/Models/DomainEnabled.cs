/*
 * Labels a boolean choice, such as the Enabled or Disabled entries.
 */
namespace TelemetryManager.Models
{
    class DomainEnabled
    {
        public bool value { get; set; }
        public string name { get; set; }
    }
}
