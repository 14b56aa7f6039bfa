// Stand-in for the simulator client library NetClientLib's MonitorParameter: one parameter of the
// patient monitor's setup, handed on to the monitor components as they are.
namespace NetClientLib
{
    public class MonitorParameter
    {
    }
}
