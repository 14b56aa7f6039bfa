// Stand-in for the WinForms user-control library's sound control (ZalrevelUserControls): holds the
// synch sounds, the selected one (-1: none) and whether it plays; each change raises
// SynchSoundChangedEvent. The synch sounds are the names of the sound files (*.wav) in the SynchSounds
// folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZalrevelUserControls
{
    public class SoundControl : ISoundControl
    {
        private static readonly string SynchSoundFolder = Path.Combine(AppContext.BaseDirectory, "SynchSounds");
        private readonly List<string> synchSounds = Directory.Exists(SynchSoundFolder)
            ? Directory.GetFiles(SynchSoundFolder, "*.wav").Select(Path.GetFileNameWithoutExtension).OrderBy(name => name).ToList()
            : new List<string>();

        public event Action SynchSoundListChangedEvent;
        public event Action SynchSoundChangedEvent;

        public List<string> GetSynchSounds()
        {
            return new List<string>(synchSounds);
        }

        public int SynchedSoundIndex { get; private set; } = -1;

        public bool IsSynchSoundSelected { get; private set; }

        /// <summary>An index outside the list selects no sound.</summary>
        public void ApplySynchSoundIndex(int index)
        {
            SynchedSoundIndex = index >= 0 && index < synchSounds.Count ? index : -1;
            SynchSoundChangedEvent?.Invoke();
        }

        public void EnableSynchSound(bool enable)
        {
            IsSynchSoundSelected = enable;
            SynchSoundChangedEvent?.Invoke();
        }
    }
}
