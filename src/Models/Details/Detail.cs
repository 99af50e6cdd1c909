/*
 * Describes one endpoint's record: identity, tags, creation and update times, status, service and
 * tariff profiles, SIM, IMEI with its lock flag, and IP address with its address space. It is data
 * only.
 */
using System;

namespace TelemetryManager.Models.Details
{
    class Detail
    {
        public int id { get; set; }
        public string name { get; set; }
        public string tags { get; set; }
        public DateTime created { get; set; }
        public DateTime last_updated { get; set; }
        public Status status { get; set; }
        public ServiceProfle service_profile { get; set; }
        public TariffProfile tariff_profile { get; set; }
        public Sim sim { get; set; }
        public string imei { get; set; }

        public string ip_address { get; set; }
        public IpAddressSpace ip_address_space { get; set; }
        public bool imei_lock { get; set; }
    }

    
}
