namespace TelemetryManager.Models
{
    /*Clasa pentru modul de transmisie - half/full*/
    class DomainTransmissionMode
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
