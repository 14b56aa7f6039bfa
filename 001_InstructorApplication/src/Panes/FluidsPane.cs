/*
 * A docked pane that hosts a FluidsControl and decides which fluid controls apply to the connected
 * manikin type. It checks seven fluid-related responses against the manikin capabilities model:
 * HasSimulatorFluids for whether any apply at all, and UpdateGUIFromCapabilities for showing or
 * hiding the secretion controls. The control is created lazily, on SetupParameters or on first use
 * of the UserControl property. Content stays null until then. Pausing disables the control and
 * dims it.
 */
using System.Windows;

using Zalrevel.ManikinCapabilitiesHelper;
using static Zalrevel.ScenarioFileLib.Enumerations;

using ZalrevelUserControlsWPF;

using NetClientLib;

using AllResponsesEnum=Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum;

namespace InstructorApplication.Panes
{
    internal class FluidsPane : PaneBase, IParameterContainer, IPaneContent, IOptionalFeatures
    {

        /// <summary>
        /// Returns true as soon as the current manikin type supports any one listed response, and
        /// false when none match.
        /// </summary>
        public static bool HasSimulatorFluids()
        {
            var target = ZalrevelUtil.SessionManager.get().ManikinType;

            AllResponsesEnum[] features = new AllResponsesEnum[] { AllResponsesEnum.Blood, AllResponsesEnum.PleuraDischarge, AllResponsesEnum.ChestSecretion, AllResponsesEnum.GastricPumpFluid, AllResponsesEnum.ValpoFluid, AllResponsesEnum.ValpoInhalation ,AllResponsesEnum.Serum};

            foreach (AllResponsesEnum f in features)
            {
                if (ManikinCapabilitiesModel.get().HasFeature(f,target))
                    return true;
            }
            return false;
        }

        public const string PANE_ID = "Fluids";
        private FluidsControl userControl = null;
        /// <summary>
        /// Lazy accessor: the first read creates the control, so every member below except Content
        /// can assume it exists.
        /// </summary>
        private FluidsControl UserControl
        {
            get
            {
                if (userControl == null)
                    createUserControl();
                return userControl;
            }
            set
            {
                userControl = value;
            }
        }

        public FluidsPane() : base()
        {
            ContentId = PANE_ID;
        }

        object content;
        public object Content{ get{ return content; } }

        /// <summary>
        /// Order matters: the control is stored first, then wrapped by SetAutoResize to become
        /// Content, and only then asked to set up its parameters.
        /// </summary>
        private void createUserControl()
        {
            UserControl = new FluidsControl();
            content = SetAutoResize(UserControl);
            UserControl.SetupParameters();
        }

        public void ConnectionObtained(INetClient con)
        {

        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        public void SetupParameters()
        {
            if (userControl == null)
                createUserControl();
        }

        /// <summary>
        /// A paused pane is disabled and drawn at 30% opacity; unpausing restores full opacity.
        /// </summary>
        public void SetPaused(bool paused)
        {
            this.UserControl.IsEnabled = !paused;
            this.UserControl.Opacity = paused ? 0.3 : 1.0;
        }

        public void PrepareToClose()
        {
        }

        private bool IsParameterSupported(AllResponsesEnum responseId)
        {
            return ManikinCapabilitiesModel.get().HasFeature(responseId, ZalrevelUtil.SessionManager.get().ManikinType);
        }

        public void UpdateGUIDueToFeatureChange()
        {
            UserControl.UpdateGUIDueToFeatureChange(ZalrevelUtil.SessionManager.get().ManikinType);
        }

        public void UpdateGUIFromCapabilities()
        {
            // Same seven responses as HasSimulatorFluids, checked here for the current manikin
            // type; the secretion controls are shown only if at least one is supported.
            this.UserControl.SecretionControlsVisibleState = (
                                                             this.IsParameterSupported(AllResponsesEnum.ChestSecretion) ||
                                                             this.IsParameterSupported(AllResponsesEnum.Blood) ||
                                                             this.IsParameterSupported(AllResponsesEnum.PleuraDischarge) ||
                                                             this.IsParameterSupported(AllResponsesEnum.GastricPumpFluid) ||
                                                             this.IsParameterSupported(AllResponsesEnum.Serum) ||
                                                             this.IsParameterSupported(AllResponsesEnum.ValpoInhalation) ||
                                                             this.IsParameterSupported(AllResponsesEnum.ValpoFluid)
                                                             ) ? ControlVisibleState.VisibleAndEnabled : ControlVisibleState.NotVisible;

            // Runs after the visibility flag is set, so the control sees the new state while
            // updating its own parts.
            this.UserControl.UpdateGUIFromCapabilities(ZalrevelUtil.SessionManager.get().ManikinType);
        }
    }
}
