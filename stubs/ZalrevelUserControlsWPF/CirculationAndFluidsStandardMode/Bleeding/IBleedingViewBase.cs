// Stand-in for the WPF user-control library's IBleedingViewBase
// (ZalrevelUserControlsWPF.CirculationAndFluidsStandardMode.Bleeding): what the bleeding views offer
// their pane.
namespace ZalrevelUserControlsWPF.CirculationAndFluidsStandardMode.Bleeding
{
    public interface IBleedingViewBase
    {
        void SetPaused(bool paused);
        void UpdateGUIFromCapabilities();
        void UpdateGUIDueToFeatureChange();
    }
}
