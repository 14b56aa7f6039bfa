/*
 * Reads a sound name and its volume from two parameters chosen by the caller into a read-only
 * object; neither parameter is checked for presence before reading.
 */
using SimulatorApi;

namespace SimulatorService.Sound
{
    public class SoundWithVolume
    {
        public string Name { get; private set; }
        public int Volume { get; private set; }

        internal static SoundWithVolume FromParameters(
            ISimulatorParameters parameters, ParameterName sound, ParameterName volume)
        {
            return new SoundWithVolume
            {
                Name = parameters.ReadString(sound),
                Volume = parameters.ReadInt(volume)
            };
        }
    }
}
