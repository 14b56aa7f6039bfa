/*
 * Read-only pair of a vocal file name and whether its playback may be paused.
 */
namespace SimulatorService.Sound
{
    public class PlayInfo
    {
        public string VocalFile { get; }
        public bool AllowPause { get; }
        public PlayInfo(string vocalFile, bool allowPause)
        {
            VocalFile = vocalFile;
            AllowPause = allowPause;
        }
    }
}
