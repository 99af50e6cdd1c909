/*
 * Names a baud rate choice by id, display name and integer value.
 */
namespace TelemetryManager.Models
{
    /*Clasa pentru bauds*/
    class DomainBaud
    {
        public int id { get; set; }
        public string name { get; set; }
        public int value { get; set; }
    }
}
