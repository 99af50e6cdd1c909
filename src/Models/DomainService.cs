namespace TelemetryManager.Models
{
    /*Clasa pentru service profile*/
    class DomainService
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
