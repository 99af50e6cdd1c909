/*
 * Plain data holder for a type's id and name.
 */
using System;

namespace TelemetryManager.Models.Details {
	class Type {
		public int id { get; set; }
		public string name { get; set; }
	}
}
