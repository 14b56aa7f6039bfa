/*
 * A pane that hosts the CPR score view model, created lazily on SetupParameters. If the view model
 * raises NeedAttention, the pane subscribes its handler to it. Its pause, close, visibility and
 * capability calls do nothing, and it is never GUI-locked.
 */
using ZalrevelUserControlsWPF;
using ZalrevelUserControlsWPF.QCPR;

using NetClientLib;


namespace InstructorApplication.Panes
{
    internal class QCPRScorePane : PaneBase, IParameterContainer, IPaneContent
    {
        QCPRScoreViewModel _content = null;
        private QCPRScoreViewModel UserControl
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
        /// Reads the field directly, so Content stays null until SetupParameters or a read of
        /// UserControl creates the view model.
        /// </summary>
        public object Content{ get { return _content; } }


        public QCPRScorePane()
            : base()
        {
            this.ContentId = "CPRScore";
        }

        /// <summary>
        /// Stores the new view model, then subscribes to NeedAttention only if the view model
        /// implements that interface.
        /// </summary>
        private void createUserControl()
        {
            UserControl = new QCPRScoreViewModel();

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
