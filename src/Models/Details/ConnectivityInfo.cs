/*
 * Holds the reply to a subscriber lookup: request and reply timestamps, whether the lookup
 * succeeded along with a state string, and the cell where the subscriber was found, given as MCC,
 * MNC, LAC and cell id.
 */
using System;

namespace TelemetryManager.Models.Details
{
    class ConnectivityInfo
    {
        public SubscriberInfo subscriber_info { get; set; }
        public DateTime request_timestamp { get; set; }
        public DateTime reply_timestamp { get; set; }
    }

    class SubscriberInfo
    {
        public bool success { get; set; }
        public string state { get; set; }

        public SubscriberLocation location { get; set; }
    }

    class SubscriberLocation
    {
        public bool current_location_retrieved { get; set; }
        public int age_of_location { get; set; }

        public CellInfo cell_global_id { get; set; }
    }

    class CellInfo
    {
        public string mcc { get; set; }
        public string mnc { get; set; }
        public int lac { get; set; }
        public int cid { get; set; }
    }
}
