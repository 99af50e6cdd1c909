/*
 * Pairs an integer id with a System.Diagnostics.Process handle; nothing else.
 */
using System.Diagnostics;

namespace TelemetryManager.Models
{
    class Cam
    {
        public int id { get; set; }
        public Process process { get; set; }
    }
}
