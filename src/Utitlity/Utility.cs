/*
 * An empty class in the utility namespace; it has no members.
 */
namespace TelemetryManager.Utitlity
{
    class Utility
    {
    }
}
