/*
 * Plain data classes that describe one endpoint's mobile connectivity as a tree: a Status, a
 * location record with network numbers and nested operator and country objects, a PDP context
 * carrying its radio access type, and a list of service names. No class here holds logic, and the
 * snake_case property names are the keys Json.NET matches by default when these objects are read
 * from or written to JSON.
 */
using System;

namespace TelemetryManager.Models.Details
{
    class Connectivity
    {
        public Status status { get; set; }
        public ConnectivityLocation location { get; set; }
        public PdpContext pdp_context { get; set; }
        public string[] services { get; set; }
    }

    class ConnectivityLocation
    {
        public string iccid { get; set; }
        public string imsi { get; set; }
        public DateTime last_updated { get; set; }
        public DateTime last_updated_gprs { get; set; }
        public string sgsn_number { get; set; }
        public string vlr_number { get; set; }
        public string vlr_number_np { get; set; }
        public string msc_number_np { get; set; }
        public string sgsn_number_np { get; set; }
        public string operator_id { get; set; }

        /// <summary>
        /// The @ escapes the C# keyword, so the property itself is named operator.
        /// </summary>
        public ConnectivityLocationOperator @operator { get; set; }
        public ConnectivityLocationCountry country { get; set; }

        public string msc { get; set; }
        public string sgsn_ip_address { get; set; }
    }

    class ConnectivityLocationOperator
    {
        public int id { get; set; }
        public string name { get; set; }

        public ConnectivityLocationOperatorCountry country { get; set; }
    }

    class ConnectivityLocationOperatorCountry
    {
        public int id { get; set; }
        public string name { get; set; }
        public string iso_code { get; set; }
    }

    /// <summary>
    /// Unlike the operator's country, this one keys on a string country_id and keeps its
    /// coordinates as strings, so no numeric parsing happens here.
    /// </summary>
    class ConnectivityLocationCountry
    {
        public string country_id { get; set; }
        public string name { get; set; }
        public string country_code { get; set; }
        public string mcc { get; set; }
        public string iso_code { get; set; }
        public string latitude { get; set; }
        public string longitude { get; set; }
    }

    class PdpContext
    {
        public string pdp_context_id { get; set; }

        public Rat rat_type { get; set; }
    }

    class Rat
    {
        public string rat_type_id { get; set; }
        public string description { get; set; }
    }
}
