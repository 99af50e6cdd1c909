/*
 * Plain data holder for a service's id, description and string visible flag.
 */
namespace TelemetryManager.Models.Details {
	class ServiceDetails {
		public int id { get; set; }
		public string description { get; set; }
		public string visible { get; set; }
	}
}
