// Stand-in for the user-control library's airway event helper (ZalrevelUserControls.Airway): lets the
// WPF manikin picture show the service's tongue fallback state.
using SimulatorService;
using ZalrevelUserControlsWPF.Airway;

namespace ZalrevelUserControls.Airway
{
    public static class AirwayManikinEventHelper
    {
        public static void WireUpEvents(AirwayManikin manikin, AirwayService service, AirwayManikinMode mode)
        {
            service.tongueFallbackChangedEvent += value => manikin.TongueFallback = value;
        }
    }
}
