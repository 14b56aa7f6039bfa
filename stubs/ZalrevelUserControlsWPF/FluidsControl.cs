// Stand-in for the WPF user-control library's FluidsControl (ZalrevelUserControlsWPF): whether the
// simulator has fluids and the urine bag volume, and the secretions, which it switches on and off
// in the simulator's parameters.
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
        private readonly StackPanel secretionControls = new StackPanel();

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
            foreach (var (text, name) in secretions)
            {
                var box = new CheckBox { Content = text, IsChecked = parameters.ReadBool(name) };
                box.Click += (s, e) => parameters.Write(name, box.IsChecked == true);
                parameters.Subscribe(name, (s, e) => box.IsChecked = parameters.ReadBool(name));
                secretionControls.Children.Add(box);
            }
            parameters.Subscribe(ParameterName.HasFluids, (s, e) => ShowFluids());
            parameters.Subscribe(ParameterName.BagUrineVolume, (s, e) => ShowFluids());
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
        }
    }
}
