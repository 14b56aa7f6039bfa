// Stand-in for the WPF user-control library's CirculationAndFluidsStatus (ZalrevelUserControlsWPF): a
// read-only summary of the shared circulation and bleeding services.
using System.Windows.Controls;
using SimulatorService;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ZalrevelUserControlsWPF
{
    public class CirculationAndFluidsStatus : UserControl
    {
        private readonly TextBlock status = new TextBlock();
        private readonly TextBlock caption = new TextBlock();
        private bool setUp;

        private static CirculationService Circulation => SimulatorServiceFactory.Instance.GetService<CirculationService>();
        private static BleedingService Bleeding => SimulatorServiceFactory.Instance.GetService<BleedingService>();

        public CirculationAndFluidsStatus()
        {
            var panel = new StackPanel();
            panel.Children.Add(caption);
            panel.Children.Add(status);
            Content = panel;
        }

        public void SetupParameters()
        {
            Circulation.HeartRateChanged += rate => ShowStatus();
            Circulation.PulsesChanged += (sender, pulses, adjusted) => ShowStatus();
            Bleeding.BleedingChanged += (sender, args) => ShowStatus();
            Circulation.Initialize();
            Bleeding.Initialize();
            setUp = true;
            ShowStatus();
        }

        public void SetPaused(bool paused)
        {
            IsEnabled = !paused;
        }

        public void UpdateGUIFromCapabilities(ManikinNameEnum manikinType)
        {
            caption.Text = manikinType.ToString();
            ShowStatus();
        }

        private void ShowStatus()
        {
            if (!setUp)
                return;
            status.Text = "Heart rate: " + Circulation.HeartRate + " bpm"
                + "\nCentral pulse: " + Circulation.PulseAdjustedCentral
                + "\nBlood loss: " + Bleeding.BleedingAccumulatedBloodLossMl + " ml";
        }
    }
}
