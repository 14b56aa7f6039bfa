/*
 * Declares lookups of integer and double profile values by key, with an optional location
 * argument.
 */
namespace SimulatorApi
{
    public interface IProfileSettings
    {
        int GetInt(string key, string location = "");
        double GetDouble(string key, string location = "");
    }
}
