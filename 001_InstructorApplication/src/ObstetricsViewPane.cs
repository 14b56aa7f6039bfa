/*
 * Hosts the obstetrics view model, built from a shared CTG library and sound control. The model
 * and its auto-resized content are created together on first read of ViewModel, so Content is null
 * until then. The model gets a callback that publishes OpenInstallationDialog on the messenger.
 * The pane is offered only for manikins the base check accepts that are MR2HR or report pregnancy,
 * and session start is passed on only when the model already exists.
 */
using System.Collections.Generic;
using CtgGUI;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using ZalrevelUserControls;
using ZalrevelUserControlsWPF;
using ZalrevelUserControlsWPF.Controls;
using ZalrevelUtil;
using NetClientLib;

namespace InstructorApplication
{
    internal class ObstetricsViewPane : PaneBase, IParameterContainer, IPaneContent
    {
        private object content;
        private CtgGUI.CtgLibraryViewModel ctgLibrary;
        private Obstetrics_VM viewModel;
        private ISoundControl soundControl;

        public Obstetrics_VM ViewModel
        {
            get
            {
                if (viewModel == null)
                {
                    CreateUserControl();
                }

                return viewModel;
            }
            set { viewModel = value; }
        }

        public object Content
        {
            get { return content; }
        }

        public ObstetricsViewPane(CtgLibraryViewModel ctgLibrary, ISoundControl soundControl)
        {
            this.ctgLibrary = ctgLibrary;
            this.soundControl = soundControl;
            ContentId = "ObstetricsView";
        }

        /// <summary>
        /// Writes the field directly, then wraps the new model as the pane's content.
        /// </summary>
        private void CreateUserControl()
        {
            viewModel = new Obstetrics_VM(ctgLibrary, soundControl, () =>
            {
                Messenger.Publish(EventEnum.OpenInstallationDialog);
            });

            content = SetAutoResize(viewModel);
        }

        /// <summary>
        /// Disables the wrapper when the content is a SizeConstraintsAlerter; before creation
        /// content is null and nothing changes.
        /// </summary>
        public void SetPaused(bool paused)
        {
            if (content is SizeConstraintsAlerter)
            {
                (content as SizeConstraintsAlerter).IsEnabled = !paused;
            }
        }

        #region IParameterContainer Members

        public void ConnectionObtained(INetClient con)
        {
        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        /// <summary>
        /// Goes through ViewModel, so the view model and the content are made on the first setup.
        /// </summary>
        public void SetupParameters()
        {
            ViewModel.SetupParameters();
        }

        public void PrepareToClose()
        {
        }

        public void UpdateGUIFromCapabilities()
        {
        }
        #endregion

        /// <summary>
        /// Both checks must pass. Example: a manikin other than MR2HR is accepted only if its
        /// features include PREGNANT_REPORTING and the base check also accepts it.
        /// </summary>
        public override bool IsManikinSupported(ManikinNameEnum manikinType, List<SimulatorFeaturesEnum> features)
        {
            return base.IsManikinSupported(manikinType, features) && 
                (manikinType == ManikinNameEnum.MR2HR || features.Contains(SimulatorFeaturesEnum.PREGNANT_REPORTING));
        }

        /// <summary>
        /// Checks the field rather than the property, so starting a session does not create the
        /// model.
        /// </summary>
        public void SessionStarting()
        {
            if (viewModel != null)
            {
                viewModel.SessionStarting();
            }
        }
    }
}
