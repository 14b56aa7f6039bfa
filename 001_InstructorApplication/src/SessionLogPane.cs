/*
 * Shows the session log through a LogView bound to a LogElements_VM. The view and view model are
 * created together on first access of either lazy property. The model's add-comment request is
 * published on the messenger, and its new-entry signal raises the pane's attention. Reload,
 * language and capability calls are forwarded to the view model, and the pane is never GUI-locked.
 */
using System.Windows;
using System.Windows.Controls;
using ZalrevelUserControlsWPF;
using ZalrevelUserControlsWPF.LogView;
using ZalrevelUtil;
using NetClientLib;

namespace InstructorApplication
{
    class SessionLogPane : PaneBase, IParameterContainer, IPaneContent
    {
        private LogView userControl;
        private LogElements_VM logElementsVM;

        private LogView UserControl
        {
            get
            {
                if (userControl == null)
                {
                    CreateUserControls();
                }
                return userControl;
            }
            set
            {
                userControl = value;
            }
        }
        private LogElements_VM LogElementsVM
        {
            get
            {
                if (logElementsVM == null)
                {
                    CreateUserControls();
                }
                return logElementsVM;
            }
            set
            {
                logElementsVM = value;
            }
        }

        public object Content
        {
            get { return UserControl; }
        }

        public SessionLogPane()
        {
            ContentId = "SessionLog";
        }

        /// <summary>
        /// The model is created first because the view takes it in its constructor and also uses it
        /// as DataContext.
        /// </summary>
        private void CreateUserControls()
        {
            LogElementsVM = new LogElements_VM();
            UserControl = new LogView(logElementsVM);
            LogElementsVM.AddCommentEvent += vm_AddCommentEvent;
            LogElementsVM.TriggerNeedAttention += vm_TriggerNeedAttention;
            UserControl.DataContext = logElementsVM;
        }

        private void vm_AddCommentEvent()
        {
            Messenger.Publish(EventEnum.AddComment);
        }

        private void vm_TriggerNeedAttention()
        {   // Attention when new event was added

            // Example: an unselected pane that is already flagged goes false and then true; an
            // unflagged one is just set true.
            if (!IsSelected && NeedAttention) // if have attention, change it so animation restarts
                NeedAttention = false;
            NeedAttention = true;

            // A selected pane also gets NeedAttention set, and then its selection is switched off
            // and back on.
            if (IsSelected) // if selected, toggle selection to refresh
            {
                IsSelected = false;
                IsSelected = true;
            }
        }

        public void ReloadLog()
        {
            // Asks the view model to reload from the archive; this creates the view and model if
            // they are missing.
            LogElementsVM.ArchiveRequestReload();
        }

        public void LanguageUpdated()
        {
            LogElementsVM.LanguageUpdated();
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
            // The method name is spelled as the view model declares it.
            LogElementsVM.SetupParamters();
        }

        public void SetPaused(bool paused)
        {
        }

        public void PrepareToClose()
        {
        }

        public void UpdateGUIFromCapabilities()
        {
            LogElementsVM.UpdateGUIFromCapabilities();
        }
        #endregion

        /// <summary>
        /// Overrides the base lock so the log stays usable at all times.
        /// </summary>
        public override void UpdateGUILock()
        {
            IsGUILocked = false;
        }
    }
}
