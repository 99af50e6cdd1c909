namespace TelemetryManager.Models
{
    /*Clasa pentru modul de operare - tcp/udp..*/
    class DomainMode
    {
        /// <summary>
        /// SingleSetting copies this id, and EndpointSettings reads it as the mode: 0 serial, 1
        /// UDP, 2 TCP, 3 Marelli.
        /// </summary>
        public int id { get; set; }
        public string name { get; set; }
    }
}
