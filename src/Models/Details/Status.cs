/*
 * Status holds an id and a description that always reads back upper-cased. It maps that
 * description to a display brush.
 */
using System;
using System.Windows.Media;

namespace TelemetryManager.Models.Details {
	class Status {
		public int id { get; set; }
		public string _description;
		public string description {
			get {
				// The stored text is kept as given, so "online" reads as "ONLINE"; reading needs a
				// non-null stored value.
				return this._description.ToUpper();
			}
			set {
				this._description = value;
			}
		}
		public SolidColorBrush color {
			get {
				// The comparisons use the upper-cased value, so any casing matches: ONLINE,
				// ENABLED and ACTIVATED give green, ATTACHED amber, and anything else red.
				if(this.description == "ONLINE") {
					return new SolidColorBrush(Color.FromRgb(0, 179, 60));
				}else if(this.description == "ENABLED") {
					return new SolidColorBrush(Color.FromRgb(0, 179, 60));
				} else if(this.description == "ACTIVATED") {
					return new SolidColorBrush(Color.FromRgb(0, 179, 60));
				}else if(this.description == "ATTACHED") {
					return new SolidColorBrush(Color.FromRgb(255, 204, 102));
				}else {
					return new SolidColorBrush(Color.FromRgb(255, 65, 26));
				}
			}
		}
	}
}
