/*
 * Snapshots vocal playback state from three fixed parameters: the file, the player status and the
 * repeat count. The status integer is cast straight to PlayerStatus, and C# does not range-check
 * enum casts, so an unnamed value is kept as is.
 */
using System;
using SimulatorApi;

namespace SimulatorService.Sound
{
    public class VocalSoundInfo
    {
        public string VocalFile { get; private set; }
        public PlayerStatus Status { get; private set; }
        public Int32 Repeat { get; private set; }

        internal static VocalSoundInfo FromParameters(ISimulatorParameters parameters)
        {
            return new VocalSoundInfo
            {
                VocalFile = parameters.ReadString(ParameterName.VocalPlay),
                Status = (PlayerStatus)parameters.ReadInt(ParameterName.VocalPlayerStatus),
                Repeat = parameters.ReadInt(ParameterName.VocalRepeat)
            };
        }
    }
}
