// Stand-in for the WPF user-control library's ControlVisibleState (ZalrevelUserControlsWPF): whether a
// group of controls is shown.
namespace ZalrevelUserControlsWPF
{
    public enum ControlVisibleState { VisibleAndEnabled, NotVisible }
}
