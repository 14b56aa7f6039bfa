/*
 * Builds a display name from an IoTSimulator value by replacing each underscore in its enum name
 * with a space.
 */
using LLEAP.ScenarioCloud;

namespace InstructorApplication.Misc
{
    public static class IoTSimulatorName
    {
        public static string Get(IoTSimulator sim)
        {
            return sim.ToString().Replace("_", " ");
        }
    }
}
