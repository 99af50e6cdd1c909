/*
 * Data holder for a service profile with radio and SMS flags. It builds a slash-joined summary of
 * what the profile allows.
 */
using System;
using System.Collections.Generic;

namespace TelemetryManager.Models.Details {
	class ServiceProfileDetails {
		public int id { get; set; }
		public string name { get; set; }
		public bool allowed_3g { get; set; }
		public bool allowed_4g { get; set; }
		public bool sms_p2p_int { get; set; }
		public bool sms_p2p_ext { get; set; }
		public List<ServiceDetails> service { get; set; }
		public string service_to_string {
			get {
				List<string> serv = new List<string>();
				serv.Add("2G");
				if(this.allowed_3g) serv.Add("3G");
				if(this.allowed_4g) serv.Add("4G");
				// Data counts only for an entry described exactly "Data" with visible "1". With 3G
				// allowed and 4G not, this gives "2G/3G/Data".
				if(this.service.Find(serv => serv.description == "Data" && serv.visible == "1") != null) serv.Add("Data");
				return String.Join("/", serv);
			}
		}
	}
}
