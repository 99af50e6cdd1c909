/*
 * Plain data holder pairing an id with iccid, imsi and msisdn strings.
 */
namespace TelemetryManager.Models.Details {
	class Sim {
		public int id { get; set; }
		public string iccid { get; set; }
		public string imsi { get; set; }
		public string msisdn { get; set; }
	}
}
