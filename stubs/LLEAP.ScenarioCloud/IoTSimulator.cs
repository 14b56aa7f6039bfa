// Stand-in for the scenario cloud library's IoTSimulator (LLEAP.ScenarioCloud): the kinds of
// connected simulators, whose member names (words joined by "_") the application shows. The
// stand-in names no kind.
namespace LLEAP.ScenarioCloud
{
    public enum IoTSimulator
    {
    }
}
