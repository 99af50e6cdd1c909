/*
 * Plain data holder pairing an id with a nested Status object.
 */
namespace TelemetryManager.Models.Details {
	class SimDetails {
		public int id { get; set; }
		public Status status { get; set; }
	}
}
