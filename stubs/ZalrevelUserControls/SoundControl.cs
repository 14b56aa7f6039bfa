// Stand-in for the WinForms user-control library's sound control (ZalrevelUserControls): holds the
// synch sounds, the selected one (-1: none) and whether it plays; each change raises
// SynchSoundChangedEvent. The stand-in has no sound files, so its list stays empty.
using System;
using System.Collections.Generic;

namespace ZalrevelUserControls
{
    public class SoundControl : ISoundControl
    {
        private readonly List<string> synchSounds = new List<string>();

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
