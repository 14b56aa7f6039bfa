// Stand-in for the CTG library's CtgOptions_VM (CtgGUI): the CTG options, with the choice of the
// sound synchronised to the trace. Changing the selected sound or switching it on or off raises the
// matching event and tells the view.
using System;
using System.Collections.ObjectModel;
using ZalrevelUserControlsWPF;

namespace CtgGUI
{
    public class CtgOptions_VM : Base_VM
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
                NotifyPropertyChanged(nameof(SelectedSynchSound));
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
                NotifyPropertyChanged(nameof(IsSynchSoundEnabled));
                SynchSoundEnabledChangedEvent?.Invoke(value);
            }
        }

        public override void SetupParameters()
        {
        }
    }
}
