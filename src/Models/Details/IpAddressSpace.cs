/*
 * Plain data holder for an id with an address space and version string.
 */
namespace TelemetryManager.Models.Details {
	class IpAddressSpace {
		public int id { get; set; }
		public string ip_address_space { get; set; }
		public string ip_address_version { get; set; }
	}
}
