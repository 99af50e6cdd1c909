/*
 * Carries the username and password pair as two plain string properties.
 */
namespace TelemetryManager.Models
{
    class Login
    {
        public string username { get; set; }
        public string password { get; set; }
    }
}
