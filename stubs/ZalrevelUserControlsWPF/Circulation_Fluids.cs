// Stand-in for the WPF user-control library's Circulation_Fluids (ZalrevelUserControlsWPF): the heart
// rate and the central pulse of the shared CirculationService; the pulse choices are those the
// manikin type offers.
using System;
using System.Linq;
using System.Windows.Controls;
using SimulatorService;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace ZalrevelUserControlsWPF
{
    public class Circulation_Fluids : UserControl
    {
        private readonly TextBlock heartRate = new TextBlock();
        private readonly ComboBox centralPulse = new ComboBox();
        private bool showing;

        private static CirculationService Service => SimulatorServiceFactory.Instance.GetService<CirculationService>();

        public Circulation_Fluids()
        {
            centralPulse.SelectionChanged += (s, e) =>
            {
                if (!showing && centralPulse.SelectedItem is string pulse)
                    Service.SetPulseCentral(Enum.Parse<PulseEnum>(pulse));
            };
            var panel = new StackPanel();
            panel.Children.Add(heartRate);
            panel.Children.Add(new Label { Content = "Central pulse" });
            panel.Children.Add(centralPulse);
            Content = panel;
        }

        public void SetupParameters()
        {
            Service.HeartRateChanged += rate => heartRate.Text = "Heart rate: " + rate + " bpm";
            Service.PulsesChanged += (sender, pulses, adjusted) => ShowPulse(pulses.PulseCentral);
            Service.Initialize();
            Service.RefreshHeartRate();
            Service.RefreshPulses();
        }

        public void UpdateGUIFromCapabilities(ManikinNameEnum manikinType)
        {
            var choices = ManikinCapabilitiesModel.get().GetChoices(AllResponsesEnum.PulseCentral, manikinType)
                ?? Enum.GetNames<PulseEnum>().ToList();
            showing = true;
            centralPulse.ItemsSource = choices;
            showing = false;
            ShowPulse(Service.PulseCentralEnum);
        }

        private void ShowPulse(PulseEnum pulse)
        {
            showing = true;
            centralPulse.SelectedItem = pulse.ToString();
            showing = false;
        }
    }
}
