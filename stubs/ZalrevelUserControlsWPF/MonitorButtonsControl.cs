// Stand-in for the WPF user-control library's MonitorButtonsControl (ZalrevelUserControlsWPF): the
// patient monitor's buttons (close popups, EFM, NBP, alarm volume, power, metronome, CPR feedback),
// labelled with the texts its pane hands in and worked through the shared MonitorButtonsService. The
// pane's title follows the kind of monitor (patient monitor or defibrillator).
using System;
using System.Resources;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SimulatorService;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ZalrevelUserControlsWPF
{
    public class MonitorButtonsControl : UserControl
    {
        private readonly Button closePopups = new Button();
        private readonly ToggleButton efm = new ToggleButton();
        private readonly Button nbp = new Button();
        private readonly Label volumeLabel = new Label();
        private readonly Slider volume = new Slider { Minimum = 0, Maximum = 100, IsSnapToTickEnabled = true, TickFrequency = 10 };
        private readonly ToggleButton power = new ToggleButton();
        private readonly ToggleButton metronome = new ToggleButton();
        private readonly CheckBox cprFeedback = new CheckBox();
        private Action<string> alterTitle;

        private static MonitorButtonsService Service => SimulatorServiceFactory.Instance.GetService<MonitorButtonsService>();

        public MonitorButtonsControl()
        {
            closePopups.Click += (s, e) => Service.ClosePmPopups();
            efm.Click += (s, e) => Service.ToggleEfm();
            nbp.Click += (s, e) => Service.HandleNbpClick();
            volume.ValueChanged += (s, e) => { if ((int)e.NewValue != Service.AlarmVolume) Service.SetAlarmVolume((int)e.NewValue); };
            power.Click += (s, e) => Service.TogglePower();
            metronome.Click += (s, e) => Service.ToggleMetronome();
            cprFeedback.Click += (s, e) => Service.ToggleCprFeedback();
            var panel = new WrapPanel();
            foreach (var control in new Control[] { closePopups, efm, nbp, volumeLabel, volume, power, metronome, cprFeedback })
                panel.Children.Add(control);
            volume.Width = 100;
            Content = panel;
        }

        public void SetAlterTitleDelegate(Action<string> alterTitle)
        {
            this.alterTitle = alterTitle;
        }

        /// <summary>The power, metronome and CPR feedback captions come from the library's own resources.</summary>
        public void SetTranslations(string closePopupsText, string efmText, string nbpText, string volumeText, string powerTip,
            string closePopupsTip, string efmTip, string metronomeTip, string cprFeedbackTip, ResourceManager resources)
        {
            closePopups.Content = closePopupsText;
            efm.Content = efmText;
            nbp.Content = nbpText;
            volumeLabel.Content = volumeText;
            power.Content = resources.GetString("Power");
            metronome.Content = resources.GetString("Metronome");
            cprFeedback.Content = resources.GetString("CprFeedback");
            power.ToolTip = powerTip;
            closePopups.ToolTip = closePopupsTip;
            efm.ToolTip = efmTip;
            metronome.ToolTip = metronomeTip;
            cprFeedback.ToolTip = cprFeedbackTip;
        }

        public void SetupParameters()
        {
            Service.CtgCheckedChanged += value => efm.IsChecked = value;
            Service.AlarmVolumeChanged += value => volume.Value = value;
            Service.PowerOnChanged += value => power.IsChecked = value;
            Service.MetronomeValueChanged += value => metronome.IsChecked = value != 0;
            Service.CprFeedbackChanged += value => cprFeedback.IsChecked = value;
            Service.MonitorLayoutChanged += (sensors, isDefibMonitor) => alterTitle?.Invoke(isDefibMonitor ? "Defibrillator Buttons" : "Monitor Buttons");
            Service.Initialize();
            Service.TriggerEventsWithInitialState();
        }

        /// <summary>Metronome and CPR feedback are shown only where the monitor has them.</summary>
        public void UpdateGUIFromCapabilities(ManikinNameEnum manikinType, bool isConnectedDirectlyToSimPadLinkBox)
        {
            metronome.Visibility = Service.HasMetronome ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            cprFeedback.Visibility = Service.HasCprFeedback ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
    }
}
