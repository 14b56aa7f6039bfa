using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using CtgGUI;
using InstructorApplication.Misc;
using InstructorApplication.Panes;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetClientLib;
using PluginServicesProvider;
using SimulatorApi;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using ZalrevelUtil;
using ZalrevelUserControls;
using ZalrevelUserControlsWPF.InputDialogPanel;

namespace InstructorApplication
{
    /// <summary>
    /// Creates the panes the session's manikin supports, connects to the simulator and drives the
    /// panes' parameter lifecycle; offers the saved user layouts for the Layouts menu.
    /// </summary>
    internal class MainViewModel
    {
        private static MainViewModel current;
        private readonly DockingManager dockingManager;
        // The session's optional manikin features; none is known when the application starts.
        private readonly List<SimulatorFeaturesEnum> features = new List<SimulatorFeaturesEnum>();
        // Mirrors the manikin's hardware statistics once the connection is obtained.
        private readonly HardwareStatisticsCollector hardwareStatisticsCollector = new HardwareStatisticsCollector();
        // Handed to the dialogs and panes that take the event hub.
        private readonly LleapEventHubHandlerService eventHubService = new LleapEventHubHandlerService();
        // The WinForms parent of the panes that host native components (patient monitor, prediction).
        private readonly System.Windows.Forms.Form parentForm = new System.Windows.Forms.Form();
        // The CTG library and the sound control that the obstetrics view and the CTG options share.
        private readonly CtgLibraryViewModel ctgLibrary = new CtgLibraryViewModel();
        private readonly ISoundControl soundControl = new SoundControl();

        public ObservableCollection<PaneBase> Panes { get; }
        public List<LayoutItem> Layouts { get; }
        // The menu entry that opens the patient monitor's setup editor.
        public RelayCommand PatientMonitorSetupCommand { get; } = new RelayCommand(p => Messenger.Publish(EventEnum.PatientMonitorSetup), null);

        // The add-ins the host hands in, by name; each is docked in a PluginPane.
        private readonly IDictionary<string, IPlugin> plugins;
        private bool simulationStarted;

        /// <summary>
        /// The main window's GUI lock (the menu's Lock entry); every pane applies it at once.
        /// </summary>
        public bool IsGUILocked
        {
            get => Global.MainWindowLib.IsGUILocked;
            set
            {
                Global.MainWindowLib.IsGUILocked = value;
                UpdateGUILock();
            }
        }

        public MainViewModel(DockingManager dockingManager, string userLayoutFolder, IDictionary<string, IPlugin> plugins)
        {
            current = this;
            this.plugins = plugins;
            this.dockingManager = dockingManager;
            var layoutManager = new LayoutManager(dockingManager, userLayoutFolder);
            Layouts = layoutManager.GetUserLayoutNames().Select(name => new LayoutItem(layoutManager, name)).ToList();

            var manikinType = SessionManager.get().ManikinType;
            Panes = new ObservableCollection<PaneBase>(CreatePanes().Where(pane => pane.IsManikinSupported(manikinType, features)));
            foreach (var pane in Panes)
                pane.IsVisible = true;
            Messenger.Subscribe<EventEnum>(OnMessage);
        }

        /// <summary>
        /// Carries out the application's messages: AddComment shows the comment dialog.
        /// </summary>
        private void OnMessage(EventEnum message)
        {
            if (message == EventEnum.AddComment)
            {
                using (var dialog = new AddCommentDialog(eventHubService))
                {
                    dialog.Shown += (sender, e) => dialog.FocusTextBox();
                    dialog.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Every pane of the application; each pane that joins the build is added here.
        /// </summary>
        private List<PaneBase> CreatePanes()
        {
            var panes = new List<PaneBase>();
            panes.Add(new CardiacControlsPane());
            panes.Add(new AirwayBreathingPane());
            panes.Add(new SessionControlPane());
            panes.Add(new StatePane());
            panes.Add(new EventsViewPane());
            panes.Add(new SessionLogPane());
            panes.Add(new CirculationBleedingPane());
            panes.Add(new CirculationFluidsPane());
            panes.Add(new CirculationAndFluidsStatusPane());
            if (FluidsPane.HasSimulatorFluids())
                panes.Add(new FluidsPane());
            panes.Add(new MonitorButtonsPane());
            panes.Add(new ConnectionsStatusPane());
            panes.Add(new LocalPCStatusPane());
            panes.Add(new ManikinStatusPane());
            panes.Add(new ThemeControlPane());
            panes.Add(new QCPRLivePane());
            panes.Add(new QCPRScorePane());
            panes.Add(new QCPRHistoryPane());
            panes.Add(new GenericWPFUserControlPane(new InputDialogPanelView(), "InputDialogPanel"));
            panes.Add(new PatientMonitorPane(parentForm));
            panes.Add(new PredictionPane(parentForm, eventHubService));
            panes.Add(new GenericUserControlPane(new CommentControl { Name = "Comment" }));
            panes.Add(new ObstetricsViewPane(ctgLibrary, soundControl));
            panes.Add(new CtgOptionsPane(ctgLibrary, soundControl));
            foreach (var plugin in plugins)
                panes.Add(new PluginPane(plugin.Value, plugin.Key));
            return panes;
        }

        /// <summary>
        /// Connects to the simulator, initializes its parameters, sets every pane up and then keeps
        /// the panes in step with the simulator's pause and session start.
        /// </summary>
        public void Start()
        {
            INetClient connection = NetClientManager.sGet().Connect();
            var parameters = SimulatorApi.SimulatorApi.Parameters;
            parameters.Initialize();
            hardwareStatisticsCollector.ConnectionObtained(connection);
            foreach (var container in Panes.OfType<IParameterContainer>())
            {
                container.ConnectionObtained(connection);
                container.SetupParameters();
                container.UpdateGUIFromCapabilities();
            }
            UpdateGUILock();
            parameters.Subscribe(ParameterName.PauseSimulation, OnPauseSimulationChanged, sendInitialValue: true);
            simulationStarted = parameters.ReadBool(ParameterName.StartedSimulation);
            parameters.Subscribe(ParameterName.StartedSimulation, OnStartedSimulationChanged);
        }

        private void UpdateGUILock()
        {
            foreach (var pane in Panes)
                pane.UpdateGUILock();
        }

        private void OnPauseSimulationChanged(object sender, PropertyChangedEventArgs e)
        {
            var paused = SimulatorApi.SimulatorApi.Parameters.ReadBool(ParameterName.PauseSimulation);
            foreach (var container in Panes.OfType<IParameterContainer>())
                container.SetPaused(paused);
        }

        /// <summary>
        /// When the simulation turns started, the events and obstetrics panes start their session.
        /// </summary>
        private void OnStartedSimulationChanged(object sender, PropertyChangedEventArgs e)
        {
            var started = SimulatorApi.SimulatorApi.Parameters.ReadBool(ParameterName.StartedSimulation);
            if (started && !simulationStarted)
            {
                foreach (var pane in Panes.OfType<EventsViewPane>())
                    pane.SessionStarting();
                foreach (var pane in Panes.OfType<ObstetricsViewPane>())
                    pane.SessionStarting();
            }
            simulationStarted = started;
        }

        public void PrepareToClose()
        {
            foreach (var container in Panes.OfType<IParameterContainer>())
                container.PrepareToClose();
        }

        /// <summary>
        /// Grows the docked size of the pane's place in the layout so that its content fits.
        /// </summary>
        public static void GrowComponent(PaneBase pane, Size contentSize)
        {
            var anchorable = current?.dockingManager.Layout.Anchorables.FirstOrDefault(a => a.Content == pane);
            if (anchorable?.Parent is ILayoutPositionableElement place)
            {
                place.DockMinWidth = Math.Max(place.DockMinWidth, contentSize.Width);
                place.DockMinHeight = Math.Max(place.DockMinHeight, contentSize.Height);
            }
        }
    }
}
