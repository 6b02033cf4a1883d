// Stand-in for the maker's telemetry service, which is not rebuilt here: it records and sends
// nothing.
namespace AbTelemetry
{
    public static class AbTelemetryFacade
    {
        public static void AddLocalEventTelemetry(string category, string name, bool sendNow)
        {
        }
    }
}
