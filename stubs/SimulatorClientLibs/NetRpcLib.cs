// Stand-in for the simulator client library NetRpcLib: the event and drug administration messages a
// client sends to the simulator (see NetClientManager in NetClientLib.cs).
namespace NetRpcLib
{
    public class EventValue
    {
        public string eventId;
    }

    public class UnifiedDrugAdministration
    {
        /// <summary>The id of the drug event.</summary>
        public string drugEvent;
        public string route;
        public double isoDose;
        public string doseAndUnitAsRegistered;
        public int capTotalSeconds;
    }
}
