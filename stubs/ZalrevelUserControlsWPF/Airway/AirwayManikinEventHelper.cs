// Stand-in for the WPF user-control library's airway event helper (ZalrevelUserControlsWPF.Airway):
// lets the manikin picture show the service's tongue fallback state.
using SimulatorService;
using ZalrevelUserControls.Airway;

namespace ZalrevelUserControlsWPF.Airway
{
    public static class AirwayManikinEventHelper
    {
        public static void WireUpEvents(AirwayManikin manikin, AirwayService service, AirwayManikinMode mode)
        {
            service.tongueFallbackChangedEvent += value => manikin.TongueFallback = value;
        }
    }
}
