namespace TelemetryManager.Models
{
    /*Clasa pentru banda GSM*/
    class DomainBand
    {
        public int id { get; set; }
        public string name { get; set; }
        public int value { get; set; }
    }
}
