/*
 * A pane that hosts the live CPR view model, created lazily on SetupParameters. If the view model
 * raises NeedAttention, the pane subscribes its handler to it. Pause, close, visibility and
 * capability calls do nothing, and the pane is never GUI-locked.
 */
using ZalrevelUserControlsWPF;
using ZalrevelUserControlsWPF.QCPR;

using NetClientLib;

namespace InstructorApplication.Panes
{
    internal class QCPRLivePane : PaneBase, IParameterContainer, IPaneContent
    {
        QCPRLiveViewModel _content = null;
        private QCPRLiveViewModel UserControl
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
        /// Reads the field, not the lazy property, so Content is null until SetupParameters has
        /// run.
        /// </summary>
        public object Content{ get { return _content; } }


        public QCPRLivePane()
            : base()
        {
            ContentId = "CPR";
        }

        /// <summary>
        /// Creation goes through the property setter, and the attention subscription is added only
        /// when the interface is implemented.
        /// </summary>
        private void createUserControl()
        {
            UserControl = new QCPRLiveViewModel();

            var needsAttentionInterface = UserControl as INeedAttentionInterface;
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
