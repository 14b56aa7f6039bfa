using SimulatorApi;
using Xunit;

// All tests share the one process-wide stand-in server, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SimulatorService.Tests
{
    /// <summary>The shared SimulatorApi.Parameters, initialized once on the stand-in server.</summary>
    internal static class Sim
    {
        public static readonly ISimulatorParameters Parameters = Start();

        private static ISimulatorParameters Start()
        {
            SimulatorApi.SimulatorApi.Parameters.Initialize();
            return SimulatorApi.SimulatorApi.Parameters;
        }
    }
}
