/*
 * A pane that hosts the CPR history view model, created lazily by SetupParameters or on first read
 * of Content. If the view model raises NeedAttention, the pane subscribes its handler to it.
 * Pause, close, visibility and capability calls do nothing here, and the pane is never GUI-locked.
 */
using ZalrevelUserControlsWPF;
using ZalrevelUserControlsWPF.QCPR;

using NetClientLib;


namespace InstructorApplication.Panes
{
    internal class QCPRHistoryPane : PaneBase, IParameterContainer, IPaneContent
    {
        QCPRHistoryViewModel _content;
        private QCPRHistoryViewModel UserControl
        {
            get
            {
                if (_content == null)
                    createUserControl();
                return _content;
            }
            set
            {
                _content = value;
            }
        }

        /// <summary>
        /// Reads through the lazy property, so asking for Content creates the view model if it does
        /// not exist yet.
        /// </summary>
        public object Content{ get { return UserControl; } }


        public QCPRHistoryPane()
            : base()
        {
            ContentId = "CPRHistory";
        }

        /// <summary>
        /// Assigns the field directly and subscribes to NeedAttention only if the view model
        /// implements the interface.
        /// </summary>
        private void createUserControl()
        {
            _content = new QCPRHistoryViewModel();

            var needsAttentionInterface = _content as INeedAttentionInterface;
            if (needsAttentionInterface != null)
                needsAttentionInterface.NeedAttention += this.NeedAttentionEventHandler;
        }

        public void ConnectionObtained(INetClient con)
        {

        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        public void SetupParameters()
        {
            if (_content == null)
                createUserControl();
        }

        public void SetPaused(bool paused)
        {
        }

        public void PrepareToClose()
        {
        }

        public void UpdateGUIFromCapabilities()
        {
        }

        public override void UpdateGUILock()
        {
            // Always unlocked, whatever the session state.
            IsGUILocked = false;
        }
    }
}
