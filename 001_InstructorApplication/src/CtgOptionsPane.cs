/*
 * Hosts the CTG options view model over a shared CTG library. When it is given a sound control, it
 * keeps the model's synchronized-sound list, selection and enabled flag in step with that control
 * in both directions. The view model and content are created on first access of ViewModel, and the
 * sound wiring happens once, at that point. Sound control events rebuild the list or reapply the
 * selection. View model events push a change back only when it differs from what the sound control
 * already holds, so an update that came from the sound control is not sent back to it. Errors in
 * each sync step are logged and swallowed.
 */
using CtgGUI;
using ZalrevelUserControls;
using ZalrevelUserControlsPublic.Tools;
using ZalrevelUserControlsWPF;
using NetClientLib;

namespace InstructorApplication
{
    class CtgOptionsPane : PaneBase, IParameterContainer, IPaneContent
    {
        private CtgGUI.CtgLibraryViewModel ctgLibrary;
        private ISoundControl soundControl;
        private CtgOptions_VM viewModel;

        private CtgOptions_VM ViewModel
        {
            get
            {
                if (viewModel == null)
                {
                    CreateViewModel();
                }
                return viewModel;
            }
            set
            {
                viewModel = value;
            }
        }
        private object content;

        public object Content
        {
            get { return content; }
        }

        /// <summary>
        /// With this constructor soundControl stays null, so no sound sync is wired.
        /// </summary>
        public CtgOptionsPane(CtgLibraryViewModel ctgLibrary)
        {
            this.ctgLibrary = ctgLibrary;
            ContentId = "CTGOptions";
        }
        public CtgOptionsPane(CtgLibraryViewModel ctgLibrary, ISoundControl soundControl) : this(ctgLibrary)
        {
            this.soundControl = soundControl;
        }

        /// <summary>
        /// Sound wiring is skipped when no sound control was given.
        /// </summary>
        private void CreateViewModel()
        {
            ViewModel = new CtgOptions_VM(ctgLibrary);
            content = SetAutoResize(ViewModel);

            if (soundControl != null)
            {
                SetupSoundAccess();
            }
        }

        private void SetupSoundAccess()
        {
            soundControl.SynchSoundListChangedEvent += () =>
            {
                UpdateSynchedSoundsList(soundControl);
            };

            soundControl.SynchSoundChangedEvent += () =>
            {
                UpdateSynchedSound(soundControl);
            };

            // Maps the chosen name to its position in the sound control's list. Example: list A,
            // B, C with index 0; choosing C gives 2, which differs, so index 2 is applied.
            // Choosing A again applies nothing.
            ViewModel.SynchSoundSelectionChangedEvent += (name) =>
            {
                try
                {
                    var index = soundControl.GetSynchSounds().IndexOf(name);
                    if (index != soundControl.SynchedSoundIndex)
                    {
                        soundControl.ApplySynchSoundIndex(index);
                    }
                }
                catch (System.Exception e)
                {
                    Log.Error(e, "Error when synched sound changed");
                }
            };

            // The name argument is ignored; only the enabled flag is compared and pushed.
            ViewModel.SynchSoundEnabledChangedEvent += (name) =>
            {
                try
                {
                    if (ViewModel.IsSynchSoundEnabled != soundControl.IsSynchSoundSelected)
                    {
                        soundControl.EnableSynchSound(ViewModel.IsSynchSoundEnabled);
                    }
                }
                catch (System.Exception e)
                {
                    Log.Error(e, "Error when synched sound changed");
                }
            };

            foreach (var name in soundControl.GetSynchSounds())
            {
                ViewModel.SynchSounds.Add(name);
            }
            // After the list is filled, the selection and enabled flag are copied from the sound
            // control.
            UpdateSynchedSoundsList(soundControl);
            UpdateSynchedSound(soundControl);
        }

        /// <summary>
        /// An index outside the model's list leaves the selection and enabled flag unchanged.
        /// Example: with three sounds, index 3 or -1 returns at once, while index 1 selects the
        /// second name.
        /// </summary>
        private void UpdateSynchedSound(ISoundControl soundControl)
        {
            try
            {
                if (soundControl.SynchedSoundIndex >= ViewModel.SynchSounds.Count || soundControl.SynchedSoundIndex < 0)
                {
                    return;
                }

                ViewModel.SelectedSynchSound = ViewModel.SynchSounds[soundControl.SynchedSoundIndex];
                ViewModel.IsSynchSoundEnabled = soundControl.IsSynchSoundSelected;
            }
            catch (System.Exception e)
            {
                Log.Error(e, "Error setting syched sound");
            }
        }

        /// <summary>
        /// The list is cleared before refilling so entries are not duplicated; the selection is not
        /// restored here.
        /// </summary>
        private void UpdateSynchedSoundsList(ISoundControl soundControl)
        {
            try
            {
                ViewModel.SynchSounds.Clear();
                foreach (var name in soundControl.GetSynchSounds())
                {
                    ViewModel.SynchSounds.Add(name);
                }
            }
            catch (System.Exception e)
            {
                Log.Error(e, "Error setting syched sound list");
            }  
        }

        /// <summary>
        /// Pausing only disables the library, not the whole options view.
        /// </summary>
        public void SetPaused(bool paused)
        {
            ViewModel.Library.IsEnabled = !paused;
        }

        #region IParameterContainer Members

        public void ConnectionObtained(INetClient con)
        {
        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        public void SetupParameters()
        {
            ViewModel.SetupParameters();
        }

        public void PrepareToClose()
        {
        }

        public void UpdateGUIFromCapabilities()
        {
        }

        #endregion
    }

}
