/*
 * Hosts a StateViewModel that is created lazily through ViewModel, and forwards setup, pause,
 * close and capability calls to it. The model's Attention and StopAttention events become
 * NeedAttention calls on the pane, the second with ClearAttention set. Content returns the field,
 * so it is null until one of those calls has created the model. The pane is never GUI-locked.
 */
using ZalrevelUserControlsWPF;
using NetClientLib;

namespace InstructorApplication
{
    class StatePane : PaneBase, IParameterContainer, IPaneContent
    {
        private StateViewModel viewModel;
        private StateViewModel ViewModel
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

        public object Content
        {
            get { return viewModel; }
        }
        
        public StatePane()
        {
            ContentId = "State";
            // The pane starts without an attention flag; only the model's events change it later.
            NeedAttention = false;
        }

        private void CreateViewModel()
        {
            ViewModel = new StateViewModel();

            // Both handlers pass the pane itself as sender; the stop event asks the handler to
            // clear the attention.
            ViewModel.Attention += () =>
            {
                NeedAttentionEventHandler(this, new NeedAttentionArgs());
            };

            ViewModel.StopAttention += () =>
            {
                NeedAttentionEventHandler(this, new NeedAttentionArgs { ClearAttention = true });
            };
        }

        public void SetPaused(bool paused)
        {
            // Pausing only sets the model's flag, and it creates the model if needed.
            ViewModel.IsPaused = paused;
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
            ViewModel.PrepareToClose();
        }

        public void UpdateGUIFromCapabilities()
        {
            ViewModel.UpdateGUIFromCapabilities();
        }
        #endregion

        public override void UpdateGUILock()
        {
            IsGUILocked = false;
        }
    }
}
