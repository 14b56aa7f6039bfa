/*
 * Hosts the Circulation_Fluids WPF control, which is built lazily through UserControl together
 * with its auto-resize wrapper. Setup, pause and capability calls are forwarded to the control.
 * Content is null until one of them has forced creation.
 */
using ZalrevelUserControlsWPF;
using ZalrevelUtil;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using static Zalrevel.ScenarioFileLib.Enumerations;
using NetClientLib;

namespace InstructorApplication
{
    class CirculationFluidsPane : PaneBase, IParameterContainer, IPaneContent
    {
        public const string PANE_ID = "CirculationFluids";

        private Circulation_Fluids userControl;
        private object content;

        private Circulation_Fluids UserControl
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

        public object Content
        {
            get { return content; }
        }

        public CirculationFluidsPane()
        {
            this.ContentId = PANE_ID;
        }

        /// <summary>
        /// The control and the content wrapper are created together; Content reads only the wrapper
        /// field.
        /// </summary>
        private void CreateUserControl()
        {
            UserControl = new Circulation_Fluids();
            content = SetAutoResize(UserControl);
        }

        #region IParameterContainer Members

        public void ConnectionObtained(INetClient con)
        {
        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        /// <summary>
        /// This call creates the control through the property if it does not exist yet.
        /// </summary>
        public void SetupParameters()
        {
            UserControl.SetupParameters();
        }

        /// <summary>
        /// A paused control is disabled and dimmed to 30 percent opacity; resuming restores both.
        /// </summary>
        public void SetPaused(bool paused)
        {
            UserControl.IsEnabled = !paused;
            UserControl.Opacity = (paused) ? 0.3 : 1;
        }

        public void PrepareToClose()
        {
        }

        /// <summary>
        /// Refreshes the control for the session's manikin type, then updates the pane title.
        /// </summary>
        public void UpdateGUIFromCapabilities()
        {
            UserControl.UpdateGUIFromCapabilities(SessionManager.get().ManikinType);
            UpdateTitle();
        }

        /// <summary>
        /// Asks the capabilities model whether the current session's manikin type has the given
        /// response feature.
        /// </summary>
        private bool IsParameterSupported(AllResponsesEnum responseId)
        {
            return ManikinCapabilitiesModel.get().HasFeature(responseId, SessionManager.get().ManikinType);
        }
        #endregion
    }
}
