// Stand-in for the CTG library's CtgOptions_VM (CtgGUI): the CTG options, with the choice of the
// sound synchronised to the trace. Changing the selected sound or switching it on or off raises the
// matching event.
using System;
using System.Collections.ObjectModel;

namespace CtgGUI
{
    public class CtgOptions_VM
    {
        private string selectedSynchSound;
        private bool isSynchSoundEnabled;

        public CtgOptions_VM(CtgLibraryViewModel library)
        {
            Library = library;
        }

        public event Action<string> SynchSoundSelectionChangedEvent;
        public event Action<bool> SynchSoundEnabledChangedEvent;

        public CtgLibraryViewModel Library { get; }

        public ObservableCollection<string> SynchSounds { get; } = new ObservableCollection<string>();

        public string SelectedSynchSound
        {
            get => selectedSynchSound;
            set
            {
                if (selectedSynchSound == value)
                    return;
                selectedSynchSound = value;
                SynchSoundSelectionChangedEvent?.Invoke(value);
            }
        }

        public bool IsSynchSoundEnabled
        {
            get => isSynchSoundEnabled;
            set
            {
                if (isSynchSoundEnabled == value)
                    return;
                isSynchSoundEnabled = value;
                SynchSoundEnabledChangedEvent?.Invoke(value);
            }
        }

        public void SetupParameters()
        {
        }
    }
}
