// Stand-in for the WPF user-control library's airway sliders and controls (ZalrevelUserControlsWPF.Airway):
// the insert-tube checkbox, the tongue fallback state and the selected airway preset.
using System;
using System.Windows.Controls;
using SimulatorService;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ZalrevelUserControlsWPF.Airway
{
    public class SlidersAndControls : UserControl
    {
        private readonly CheckBox insertTube = new CheckBox { Content = "Insert tube" };
        private readonly CheckBox tongueFallback = new CheckBox { Content = "Tongue fallback", IsEnabled = false };
        private readonly Label preset = new Label();

        public event Action<bool> InsertTubeCheckboxChange;

        public SlidersAndControls()
        {
            insertTube.Click += (s, e) => InsertTubeCheckboxChange?.Invoke(insertTube.IsChecked == true);
            var panel = new StackPanel();
            panel.Children.Add(preset);
            panel.Children.Add(tongueFallback);
            panel.Children.Add(insertTube);
            Content = panel;
        }

        public void TongueFallbackChanged(bool value)
        {
            tongueFallback.IsChecked = value;
        }

        public void selectAirwayPreset(AirwayService.AirwayPresetEnum value)
        {
            preset.Content = "Preset " + (int)value;
        }

        public void UpdateGUIFromCapabilities(ManikinNameEnum manikinType)
        {
            ToolTip = manikinType.ToString();
        }

        public void UpdateGUIDueToFeatureChange(ManikinNameEnum manikinType)
        {
            ToolTip = manikinType.ToString();
        }
    }
}
