/*
 * A role as an id and a display name.
 */
namespace TelemetryManager.Models
{
    /*Clasa pentru rol*/
    class Role
    {
        public int id { get; set; }
        public string name { get; set; }
    }
}
