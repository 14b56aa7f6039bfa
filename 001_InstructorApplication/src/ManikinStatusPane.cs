/*
 * Docking pane that lazily creates a ManikinStatus control, wraps it for auto-resizing and exposes
 * the wrapper as Content. Parameter setup and shutdown go through the shared
 * Manikin_PC_StatusManager instance rather than through the control.
 */
using ZalrevelUserControlsWPF.Manikin_PC_Status;



using System;

namespace InstructorApplication
{
    internal class ManikinStatusPane : PaneBase, IParameterContainer, IPaneContent
    {
        ManikinStatus userControl = null;
        /// <summary>
        /// Holds the SizeConstraintsAlerter wrapper, not the control itself, and is null until the
        /// control is created.
        /// </summary>
        private object content;

        private ManikinStatus UserControl
        {
            get
            {
                if (this.userControl == null) { CreateUserControl(); }
                return this.userControl;
            }
            set
            {
                this.userControl = value;
            }
        }

        public Object Content
        {
            get
            {
                return this.content;
            }
        }

        public ManikinStatusPane() : base()
        {
            ContentId = "ManikinStatus";
        }

        void CreateUserControl()
        {
            UserControl = new ManikinStatus();
            this.content = SetAutoResize(UserControl);
            // Attention requests are forwarded to the base pane's handler only when the control
            // implements INeedAttentionInterface.
            var na = UserControl as ZalrevelUserControlsWPF.INeedAttentionInterface;
            if (na != null)
                na.NeedAttention += this.NeedAttentionEventHandler;
        }

        public void ConnectionObtained(NetClientLib.INetClient con)
        {
        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        public void SetupParameters()
        {
            // Makes sure the control exists before the shared manager sets up parameters.
            if (this.userControl == null) { CreateUserControl(); }
            Manikin_PC_StatusManager.Instance.SetupParameters();
        }

        public void SetPaused(bool paused)
        {
            // Uses the field directly and disables the control while paused.
            userControl.IsEnabled = !paused;
        }

        public void PrepareToClose()
        {
            // Polling belongs to the shared manager instance, so it is stopped there rather than
            // on this pane's control.
            Manikin_PC_StatusManager.Instance.StopClientInfoPoll();
        }

        public void UpdateGUIFromCapabilities()
        {
        }

        public override void UpdateGUILock()
        {
            this.IsGUILocked = false;
        }
    }
}
