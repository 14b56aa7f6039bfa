// Stand-in for the WPF user-control library's IGenericWPFUserControl (ZalrevelUserControlsWPF): a
// control that a generic pane docks and drives through the session.
namespace ZalrevelUserControlsWPF
{
    public interface IGenericWPFUserControl
    {
        void VisibilityChanged(bool isVisible);
        void SetupParameters();
        void SetPaused(bool paused);
        void PrepareToClose();
        void UpdateGUIFromCapabilities();
    }
}
