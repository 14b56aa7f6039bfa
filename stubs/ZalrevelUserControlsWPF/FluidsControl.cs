// Stand-in for the WPF user-control library's FluidsControl (ZalrevelUserControlsWPF): shows from the
// simulator's parameters whether it has fluids, the urine bag volume and, where the pane shows them,
// the secretions.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SimulatorApi;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ZalrevelUserControlsWPF
{
    public class FluidsControl : UserControl
    {
        private static readonly (string Text, ParameterName Name)[] secretions =
        {
            ("Eyes", ParameterName.SecretionsEyes), ("Ears", ParameterName.SecretionsEars), ("Nose", ParameterName.SecretionsNose),
            ("Mouth", ParameterName.SecretionsMouth), ("Froth", ParameterName.SecretionsFroth)
        };

        private readonly TextBlock caption = new TextBlock();
        private readonly TextBlock fluids = new TextBlock();
        private readonly TextBlock secretionControls = new TextBlock();

        public FluidsControl()
        {
            var panel = new StackPanel();
            panel.Children.Add(caption);
            panel.Children.Add(fluids);
            panel.Children.Add(secretionControls);
            Content = panel;
        }

        public ControlVisibleState SecretionControlsVisibleState
        {
            set { secretionControls.Visibility = value == ControlVisibleState.NotVisible ? Visibility.Collapsed : Visibility.Visible; }
        }

        public void SetupParameters()
        {
            var parameters = SimulatorApi.SimulatorApi.Parameters;
            foreach (var name in secretions.Select(s => s.Name).Append(ParameterName.HasFluids).Append(ParameterName.BagUrineVolume))
                parameters.Subscribe(name, (s, e) => ShowFluids());
            ShowFluids();
        }

        public void UpdateGUIFromCapabilities(ManikinNameEnum manikinType)
        {
            caption.Text = manikinType.ToString();
        }

        public void UpdateGUIDueToFeatureChange(ManikinNameEnum manikinType)
        {
            caption.Text = manikinType.ToString();
        }

        private void ShowFluids()
        {
            var parameters = SimulatorApi.SimulatorApi.Parameters;
            fluids.Text = "Has fluids: " + (parameters.ReadBool(ParameterName.HasFluids) ? "yes" : "no")
                + "\nUrine bag: " + parameters.ReadDouble(ParameterName.BagUrineVolume) + " ml";
            secretionControls.Text = "Secretions: " + string.Join(", ", secretions.Select(s => s.Text + (parameters.ReadBool(s.Name) ? " on" : " off")));
        }
    }
}
