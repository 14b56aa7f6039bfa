// Stand-in for the WPF user-control library's Circulation_Fluids (ZalrevelUserControlsWPF): shows the
// heart rate and the central pulse of the shared CirculationService.
using System.Windows.Controls;
using SimulatorService;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ZalrevelUserControlsWPF
{
    public class Circulation_Fluids : UserControl
    {
        private readonly TextBlock heartRate = new TextBlock();
        private readonly TextBlock centralPulse = new TextBlock();
        private readonly TextBlock caption = new TextBlock();

        private static CirculationService Service => SimulatorServiceFactory.Instance.GetService<CirculationService>();

        public Circulation_Fluids()
        {
            var panel = new StackPanel();
            panel.Children.Add(caption);
            panel.Children.Add(heartRate);
            panel.Children.Add(centralPulse);
            Content = panel;
        }

        public void SetupParameters()
        {
            Service.HeartRateChanged += rate => heartRate.Text = "Heart rate: " + rate + " bpm";
            Service.PulsesChanged += (sender, pulses, adjusted) => centralPulse.Text = "Central pulse: " + pulses.PulseCentral;
            Service.Initialize();
            Service.RefreshHeartRate();
            Service.RefreshPulses();
        }

        public void UpdateGUIFromCapabilities(ManikinNameEnum manikinType)
        {
            caption.Text = manikinType.ToString();
        }
    }
}
