/*
 * Shows the ConnectionsStatus view and ties it to the shared Manikin_PC_StatusManager singleton.
 * The view is created lazily, and if it implements INeedAttentionInterface its attention events go
 * to the pane's handler. Setup runs the manager's parameter setup, and closing stops its client
 * info polling. Content returns the field directly, so it is null until something has forced
 * creation.
 */
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using ZalrevelUserControlsWPF;
using ZalrevelUserControlsWPF.Manikin_PC_Status;
using ZalrevelUtil;
using NetClientLib;

namespace InstructorApplication
{
    class ConnectionsStatusPane : PaneBase, IParameterContainer, IPaneContent
    {
        private ConnectionsStatus userControl;
        private ConnectionsStatus UserControl
        {
            get
            {
                if (userControl == null)
                {
                    CreateUserControl();
                }
                return userControl;
            }
            set
            {
                userControl = value;
            }
        }

        public object Content
        {
            get { return userControl; }
        }

        public ConnectionsStatusPane()
        {
            ContentId = "ConnectionsStatus";
        }

        private void CreateUserControl()
        {
            UserControl = new ConnectionsStatus();

            // The as-cast gives null when the view lacks the interface, and then no handler is
            // attached.
            var nai = UserControl as INeedAttentionInterface;
            if (nai != null)
            {
                nai.NeedAttention += NeedAttentionEventHandler;
            }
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
            if (userControl == null)
            {
                CreateUserControl();
            }

            // Acts on the shared singleton manager rather than on this pane's view.
            Manikin_PC_StatusManager.Instance.SetupParameters();
        }

        public void SetPaused(bool paused)
        {
            // Pausing disables the view and does not stop polling.
            UserControl.IsEnabled = !paused;
        }

        public void PrepareToClose()
        {
            Manikin_PC_StatusManager.Instance.StopClientInfoPoll();
        }

        public void UpdateGUIFromCapabilities()
        {
        }
        #endregion

        /// <summary>
        /// Overrides the base lock so that this pane is always unlocked.
        /// </summary>
        public override void UpdateGUILock()
        {
            IsGUILocked = false;
        }
    }

}
