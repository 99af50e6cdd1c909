/*
 * Two plain data holders, each with only an id and name.
 */
namespace TelemetryManager.Models.Details {
		class ServiceProfle {
			public int id { get; set; }
			public string name { get; set; }
		}
	class TariffProfile {
		public int id { get; set; }
		public string name { get; set; }
	}
}
