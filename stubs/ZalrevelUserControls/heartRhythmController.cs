// Stand-in for the WinForms user-control library's heart rhythm controller (ZalrevelUserControls): a
// plain control that shows the cardiac values the pane hands it.
using System.Windows.Forms;

namespace ZalrevelUserControls
{
    public class heartRhythmController : UserControl
    {
        public enum EventEnum { ECGEditRhythm, PaceMaker }

        private readonly Label ecg = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly Label values = new Label { Dock = DockStyle.Top, AutoSize = true };
        private int shocksToConvert, pacingThreshold, energyThreshold, pacingCurrent;
        private bool pacingEnabled, setupComplete;

        public void InitializeAdditionalGUIComponents()
        {
            Controls.Add(values);
            Controls.Add(ecg);
        }

        public void MarkSetupComplete()
        {
            setupComplete = true;
            ShowValues();
        }

        public void OnEcgStatusChanged(string running, string waiting)
        {
            ecg.Text = string.IsNullOrEmpty(waiting) ? running : running + " -> " + waiting;
        }

        public void OnShocksToConvModelVariableChange(int value) { shocksToConvert = value; ShowValues(); }
        public void OnPacingThresholdChange(int value) { pacingThreshold = value; ShowValues(); }
        public void OnEnergyThresholdVariableChange(int value) { energyThreshold = value; ShowValues(); }
        public void OnPacingEnabledChange(bool enabled, int current) { pacingEnabled = enabled; pacingCurrent = current; ShowValues(); }

        public void SetPaused(bool paused)
        {
            Enabled = !paused;
        }

        public void UpdateGUIFromCapabilities()
        {
            ShowValues();
        }

        private void ShowValues()
        {
            if (!setupComplete)
                return;
            values.Text = "Shocks to convert: " + shocksToConvert + "\nPacing threshold: " + pacingThreshold + " mA"
                + "\nPacing: " + (pacingEnabled ? "on, " + pacingCurrent + " mA" : "off") + "\nEnergy threshold: " + energyThreshold + " J";
        }
    }
}
