// Stand-in for the WPF user-control library's BleedingView
// (ZalrevelUserControlsWPF.CirculationAndFluidsStandardMode.Bleeding): shows the bleeding state of the
// shared BleedingService and asks for attention when a bleeding starts.
using System;
using System.Windows.Controls;
using SimulatorService;
using SimulatorService.EventArgTypes;

namespace ZalrevelUserControlsWPF.CirculationAndFluidsStandardMode.Bleeding
{
    public class BleedingView : UserControl, IBleedingViewBase
    {
        private readonly TextBlock state = new TextBlock();
        private readonly Action onNeedAttention;
        private bool hasBleeding;

        private BleedingService Service => SimulatorServiceFactory.Instance.GetService<BleedingService>();

        public BleedingView(Action onNeedAttention)
        {
            this.onNeedAttention = onNeedAttention;
            Content = state;
            if (onNeedAttention != null)
                Listen();
        }

        protected void Listen()
        {
            Service.BleedingChanged += (sender, args) => Show(args);
            Service.Initialize();
            Service.RefreshBleedingValues();
        }

        public void SetPaused(bool paused)
        {
            IsEnabled = !paused;
            Opacity = paused ? 0.3 : 1.0;
        }

        public void UpdateGUIFromCapabilities()
        {
            Service.RefreshBleedingValues();
        }

        public void UpdateGUIDueToFeatureChange()
        {
            Service.RefreshBleedingValues();
        }

        private void Show(BleedingEventArgs args)
        {
            state.Text = "Bleeding: " + (args.HasBleeding ? "yes" : "no")
                + "\nUpper port: " + (args.UpperPortEnabled ? args.UpperPortValue + " %" : "off")
                + "\nLower port: " + (args.LowerPortEnabled ? args.LowerPortValue + " %" : "off")
                + "\nBlood loss: " + args.BloodLossMl + " ml";
            if (args.HasBleeding && !hasBleeding)
                onNeedAttention?.Invoke();
            hasBleeding = args.HasBleeding;
        }
    }
}
