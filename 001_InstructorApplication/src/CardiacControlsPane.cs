/*
 * Hosts a WinForms heart rhythm controller and feeds it from a CardiacService that belongs to the
 * pane. The controller is created lazily on first access to UserControl or Control, and creating
 * it subscribes it to five service change events. SetupParameters runs a fixed sequence: service
 * subscription, extra GUI initialization, a second service subscription, marking setup complete,
 * and then pushing the current threshold values straight into the controller.
 */
using ZalrevelUserControls;
using System;
using System.Windows.Forms;
using ZalrevelUtil;
using SimulatorService;
using Log = ZalrevelUserControlsPublic.Tools.Log;
using NetClientLib;

namespace InstructorApplication
{
    class CardiacControlsPane : PaneBase, IParameterContainer, IWinFormsPane
    {
        private heartRhythmController userControl;
        private heartRhythmController UserControl
        {
            get
            {
                if (userControl == null)
                {
                    CreateUserControl();
                }
                return userControl;
            }
            set
            {
                userControl = value;
            }
        }
        public System.Windows.Forms.Control Control
        {
            get
            {
                return UserControl;
            }
        }

        /// <summary>
        /// One service per pane, created along with the pane, unlike the controller, which waits
        /// for first use.
        /// </summary>
        private readonly CardiacService cardiacService = new CardiacService();

        public CardiacControlsPane()
        {
            ContentId = "CardiacControls";
        }

        /// <summary>
        /// Creating the controller also binds its handlers to the service, so change events reach
        /// it from this point on.
        /// </summary>
        private void CreateUserControl()
        {
            UserControl = new heartRhythmController();

            cardiacService.EcgStatusChanged += UserControl.OnEcgStatusChanged;

            cardiacService.ShocksToConvModelVariableChanged += UserControl.OnShocksToConvModelVariableChange;
            cardiacService.PacingThresholdChanged += UserControl.OnPacingThresholdChange;
            cardiacService.PacingEnabledChanged += UserControl.OnPacingEnabledChange;
            cardiacService.EnergyThresholdVariableChanged += UserControl.OnEnergyThresholdVariableChange;
        }

        #region IParameterContainer Members

        public void ConnectionObtained(INetClient con)
        {
        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        /// <summary>
        /// The second subscription comes after the extra GUI components are initialized and before
        /// setup is marked complete. The three current values are then pushed directly, so the
        /// controller shows them without waiting for a change event.
        /// </summary>
        public void SetupParameters()
        {
            cardiacService.Subscribe();

            UserControl.InitializeAdditionalGUIComponents();
            cardiacService.SubscribeAfterGUIInitialization();
            UserControl.MarkSetupComplete();

            UserControl.OnShocksToConvModelVariableChange(cardiacService.ShocksToConvModelVariable);
            UserControl.OnPacingThresholdChange(cardiacService.PacingThresholdMilliAmp);
            UserControl.OnEnergyThresholdVariableChange(cardiacService.EnergyThresholdVariable);
        }

        /// <summary>
        /// Pausing is left to the controller, and this call creates it if it does not exist yet.
        /// </summary>
        public void SetPaused(bool paused)
        {
            UserControl.SetPaused(paused);
        }

        public void PrepareToClose()
        {

        }

        /// <summary>
        /// The controller works out capabilities itself; no manikin type is passed.
        /// </summary>
        public void UpdateGUIFromCapabilities()
        {
            UserControl.UpdateGUIFromCapabilities();
        }
        #endregion
    }
}
