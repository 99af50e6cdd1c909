/*
 * Describes one monitored system, its owner and three version records. Inside this namespace the
 * class named System hides the System namespace, and Version resolves to the local class rather
 * than System.Version.
 */
using System;

namespace TelemetryManager.Models
{
    /*Clasa pentru sistem*/
    class System
    {
        public int id { get; set; }
        public string name { get; set; }
        public string description { get; set; }

        public bool has_cam { get; set; }
        public Version version { get; set; }
        public Version version_hw { get; set; }
        public Version version_sw { get; set; }

        public User user { get; set; }

        public class Globalization
        {
        }       
    }
    class Version
    {
        public int id { get; set; }
        public string name { get; set; }
        public string description { get; set; }
    }
}
