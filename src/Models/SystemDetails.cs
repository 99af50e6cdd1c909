/*
 * Pairs the details of the two endpoints, server and car; each EndpointDetails bundles the detail
 * record, connectivity, connectivity lookup, SIM and service profile with an id and a type.
 */
using System;
using TelemetryManager.Models.Details;

namespace TelemetryManager.Models
{
    class SystemDetails
    {
        public EndpointDetails server { get; set; }
        public EndpointDetails car { get; set; }
    }

    class EndpointDetails
    {
        public int id { get; set; }

        public Details.Type type { get; set; }
        public Detail detail { get; set; }
        public Connectivity connectivity { get; set; }
        public ConnectivityInfo connectivity_info { get; set; }
        public SimDetails sim { get; set; }
        public ServiceProfileDetails service_profile { get; set; }
    }
}
