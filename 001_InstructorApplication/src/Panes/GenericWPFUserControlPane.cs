/*
 * A pane that wraps any IGenericWPFUserControl and forwards the lifecycle calls (visibility,
 * parameter setup, pause, close, capability update) to it unchanged. If the wrapped control also
 * raises NeedAttention, the pane subscribes its own handler. The forwarding members need a wrapped
 * control, so they depend on the two-argument constructor.
 */
using ZalrevelUserControlsWPF;
using ZalrevelUserControlsWPF.InputDialogPanel;

using NetClientLib;


namespace InstructorApplication.Panes
{
    internal class GenericWPFUserControlPane : PaneBase, IParameterContainer, IPaneContent
    {
        private IGenericWPFUserControl _content;

        public object Content
        {
            get { return _content; }
        }

        public GenericWPFUserControlPane() : base()
        {
        }
        public GenericWPFUserControlPane(IGenericWPFUserControl content, string id)
            : base()
        {
            _content = content;
            this.ContentId = id;
            // Subscribing is optional: controls that do not implement the interface are hosted
            // without attention signalling.
            var needsAttentionInterface = content as INeedAttentionInterface;
            if (needsAttentionInterface != null)
                needsAttentionInterface.NeedAttention += this.NeedAttentionEventHandler;
        }

        public void ConnectionObtained(INetClient con)
        {

        }

        protected override void VisibilityChanged(bool isVisible)
        {
            // Forwards the pane's current IsVisible rather than the argument value.
            _content.VisibilityChanged(this.IsVisible);
        }

        public void SetupParameters()
        {
             _content.SetupParameters();
        }

        public void SetPaused(bool paused)
        {
            _content.SetPaused(paused);
        }

        public void PrepareToClose()
        {
             _content.PrepareToClose();
        }

        public void UpdateGUIFromCapabilities()
        {
            _content.UpdateGUIFromCapabilities();
        }

        public override void UpdateGUILock()
        {
            // An input dialog panel is never locked, whatever the base rule; every other control
            // uses PaneBase's locking.
            if (this._content is InputDialogPanelView)
            {
                this.IsGUILocked = false;
                return;
            }
            base.UpdateGUILock();
        }
    }
}
