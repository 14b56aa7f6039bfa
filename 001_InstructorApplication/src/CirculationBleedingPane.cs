/*
 * Hosts the bleeding view and picks either the newer BleedingView or the older
 * Circulation_Bleeding control based on the manikin type. The view is created on the first
 * SetupParameters or UpdateGUIFromCapabilities call, and Content stays null until then. Later
 * calls go through the IBleedingViewBase interface, and the null-conditional calls make pause and
 * feature updates do nothing before creation.
 */
using System;
using System.Windows;
using ZalrevelUserControlsWPF.CirculationAndFluidsStandardMode.Bleeding;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using ZalrevelUserControlsWPF.Controls;
using NetClientLib;

namespace InstructorApplication
{
    class CirculationBleedingPane : PaneBase, IParameterContainer, IPaneContent,IOptionalFeatures
    {
        public const string PANE_ID = "CirculationBleeding";

        private SizeConstraintsAlerter content;
        private IBleedingViewBase bleedingContent;

        /// <summary>
        /// True for four manikin types, or when the process command line contains /debugNewPanels.
        /// It is evaluated on each read, so it follows the session's current manikin type.
        /// </summary>
        protected override bool UseNewBleedingView => ZalrevelUtil.SessionManager.get().ManikinType == ManikinNameEnum.ARIELHR ||
                                                      ZalrevelUtil.SessionManager.get().ManikinType == ManikinNameEnum.SKILLREPORTERHR ||
                                                      ZalrevelUtil.SessionManager.get().ManikinType == ManikinNameEnum.MR2HR ||
                                                      ZalrevelUtil.SessionManager.get().ManikinType == ManikinNameEnum.MR3CA ||
                                                      Environment.CommandLine.Contains("/debugNewPanels");

        public object Content
        {
            get { return content; }
        }

        public CirculationBleedingPane()
        {
            this.ContentId = PANE_ID;
        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        public void SetupParameters()
        {
            if (content == null)
            {
                CreateUserControl();
            }
        }

        public void SetPaused(bool paused)
        {
            bleedingContent?.SetPaused(paused);
        }

        /// <summary>
        /// Creates the view if needed, refreshes it, and then updates the title through PaneBase.
        /// </summary>
        public void UpdateGUIFromCapabilities()
        {
            if (content == null)
            {
                CreateUserControl();
            }

            bleedingContent?.UpdateGUIFromCapabilities();
            UpdateTitle();
        }

        private void CreateUserControl()
        {
            // The callback sets NeedAttention to false and then to true, so the flag changes even
            // when it was already set.
            if (UseNewBleedingView)
                bleedingContent = new BleedingView(() =>
                {
                    NeedAttention = false;
                    NeedAttention = true;
                });
            else
            {
                // Only the older control has SetupParameters called here; the pane makes no such
                // call on the newer view.
                var userControl = new Circulation_Bleeding();
                userControl.SetupParameters();
                bleedingContent = userControl;
            }

            // Content holds the size-constraint wrapper, not the view itself.
            content = SetAutoResize(bleedingContent);
        }

        #region IParameterContainer Members

        void IParameterContainer.ConnectionObtained(INetClient con)
        {
        }

        void IParameterContainer.PrepareToClose()
        {
        }

        #endregion

        /// <summary>
        /// Does nothing until the view has been created.
        /// </summary>
        public void UpdateGUIDueToFeatureChange()
        {
            bleedingContent?.UpdateGUIDueToFeatureChange();
        }
    }
}
