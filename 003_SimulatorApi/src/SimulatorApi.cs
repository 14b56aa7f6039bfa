/*
 * Exposes one shared settings object through two interfaces; Reset swaps in a fresh instance for
 * both.
 */
using JetBrains.Annotations;

namespace SimulatorApi
{
    public static class SimulatorApi
    {
        private static readonly SimulatorParameters _defaultInstance = new SimulatorParameters();
        [PublicAPI]
        public static ISimulatorParameters Parameters { get; internal set; } = _defaultInstance;
        [PublicAPI]
        public static IProfileSettings ProfileSettings { get; internal set; } = _defaultInstance;

        internal static void Reset()
        {
            // One instance feeds both properties so they stay the same object, as the initial
            // default does.
            SimulatorParameters instance = new SimulatorParameters();
            Parameters = instance;
            ProfileSettings = instance;
        }
    }
}
