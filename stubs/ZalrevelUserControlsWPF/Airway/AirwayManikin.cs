// Stand-in for the WPF user-control library's interactive airway manikin picture
// (ZalrevelUserControlsWPF.Airway): toggles for the airway issues; while interactive, each change
// reports all issue values at once, with the simulator's current values for the issues it has no
// toggle for.
using System;
using System.Windows.Controls;
using SimulatorApi;
using SimulatorService;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ZalrevelUserControlsWPF.Airway
{
    public class AirwayManikin : UserControl
    {
        private readonly Label caption = new Label();
        private readonly CheckBox pharyngeal = new CheckBox { Content = "Pharyngeal obstruction" };
        private readonly CheckBox cervical = new CheckBox { Content = "Decreased cervical motion" };
        private readonly CheckBox trismus = new CheckBox { Content = "Trismus" };
        private readonly CheckBox fbao = new CheckBox { Content = "Foreign body" };
        private readonly CheckBox airflowBlocked = new CheckBox { Content = "Airflow blocked" };
        private readonly CheckBox tongueFallback = new CheckBox { Content = "Tongue fallback", IsEnabled = false };

        public event Action<string> SoundEvent;
        public event Action<AirwayIssueArgs> AirwayIssueChange;

        public AirwayManikin()
        {
            var panel = new StackPanel();
            panel.Children.Add(caption);
            foreach (var box in new[] { pharyngeal, cervical, trismus, fbao, airflowBlocked })
            {
                box.Click += (s, e) => ReportIssues();
                panel.Children.Add(box);
            }
            panel.Children.Add(tongueFallback);
            Content = panel;
        }

        public bool IsInteractive { get; set; }

        public bool TongueFallback
        {
            get => tongueFallback.IsChecked == true;
            set => tongueFallback.IsChecked = value;
        }

        public void UpdateGUIFromCapabilities(ManikinNameEnum manikinType)
        {
            caption.Content = manikinType.ToString();
        }

        public void UpdateGUIDueToFeatureChange(ManikinNameEnum manikinType)
        {
            caption.Content = manikinType.ToString();
        }

        private void ReportIssues()
        {
            if (!IsInteractive)
                return;
            var parameters = SimulatorApi.SimulatorApi.Parameters;
            AirwayIssueChange?.Invoke(new AirwayIssueArgs(parameters.ReadString(ParameterName.AirwayPneumothoraxLeftVer2),
                parameters.ReadString(ParameterName.AirwayPneumothoraxRightVer2), parameters.ReadInt(ParameterName.AirwayLaryngospasmPercent),
                pharyngeal.IsChecked == true, parameters.ReadInt(ParameterName.AirwayTongueEdemaPercent), cervical.IsChecked == true,
                trismus.IsChecked == true, fbao.IsChecked == true, airflowBlocked.IsChecked == true,
                parameters.ReadInt(ParameterName.AirwayTracheostomaOpeningPercent)));
        }
    }
}
