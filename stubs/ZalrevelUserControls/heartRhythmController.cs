// Stand-in for the WinForms user-control library's heart rhythm controller (ZalrevelUserControls): a
// plain control that shows the cardiac values the pane hands it, with buttons that ask for the rhythm
// editor and the pacemaker (published through Messenger).
using System.Windows.Forms;
using ZalrevelUtil;

namespace ZalrevelUserControls
{
    public class heartRhythmController : UserControl
    {
        public enum EventEnum { ECGEditRhythm, PaceMaker }

        private readonly Label ecg = new Label { Dock = DockStyle.Top, AutoSize = true };
        private readonly Label values = new Label { Dock = DockStyle.Top, AutoSize = true };
        private int shocksToConvert, pacingThreshold, energyThreshold, pacingCurrent;
        private bool pacingEnabled, setupComplete;

        public heartRhythmController()
        {
            var editRhythm = new Button { Text = "Edit rhythm", Dock = DockStyle.Bottom };
            editRhythm.Click += (s, e) => Messenger.Publish(EventEnum.ECGEditRhythm);
            var paceMaker = new Button { Text = "Pacemaker", Dock = DockStyle.Bottom };
            paceMaker.Click += (s, e) => Messenger.Publish(EventEnum.PaceMaker);
            Controls.Add(editRhythm);
            Controls.Add(paceMaker);
        }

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
