// Stand-in for the WinForms user-control library's ISoundControl (ZalrevelUserControls): the choice of
// the sound synchronised to the simulation, by index in its list of synch sounds.
using System;
using System.Collections.Generic;

namespace ZalrevelUserControls
{
    public interface ISoundControl
    {
        event Action SynchSoundListChangedEvent;
        event Action SynchSoundChangedEvent;
        List<string> GetSynchSounds();
        int SynchedSoundIndex { get; }
        void ApplySynchSoundIndex(int index);
        bool IsSynchSoundSelected { get; }
        void EnableSynchSound(bool enable);
    }
}
