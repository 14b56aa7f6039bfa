/*
 * Hosts the monitor buttons control as a pane and passes pane-level calls on to it. The control is
 * built lazily on the first SetupParameters or UpdateGUIFromCapabilities call. Building it also
 * fills in its translated labels and wraps it for auto-resizing. Until then Content is null, and
 * SetPaused and UpdateGUILock leave the control untouched. The control can rename the pane through
 * AlterTitle.
 */
using System;
using ZalrevelUserControlsWPF;
using NetClientLib;

namespace InstructorApplication
{
    class MonitorButtonsPane : PaneBase, IParameterContainer, IPaneContent
    {
        private MonitorButtonsControl content;
        private Object wrappedContent;
        /// <summary>
        /// Returns the auto-resize wrapper, not the raw control, and stays null until one of the
        /// two creating calls has run.
        /// </summary>
        public Object Content { get { return wrappedContent; } }

        public MonitorButtonsPane()
        {
            this.ContentId = "MonitorButtons";
        }
        /// <summary>
        /// User control is create when it's needed the first time.
        /// If this takes too long, then it's better to create it in parallel
        /// </summary>
        private void CreateUserControl()
        {
            this.content = new MonitorButtonsControl();
            this.content.SetAlterTitleDelegate(AlterTitle);
            var manager = new System.Resources.ResourceManager("ZalrevelUserControls.MonitorButtonsController", typeof(ZalrevelUserControls.Properties.Resources).Assembly);
            // Labels and tooltips are looked up once here, so they follow the UI culture in effect
            // when the control is created, not on later calls.
            this.content.SetTranslations(manager.GetString("ClosePMPopups.Text"), manager.GetString("EFMToggleButton.Text"), manager.GetString("NBPbutton.Text"), manager.GetString("VolumeLabel.Text"), manager.GetString("PowerButton.ToolTip"), manager.GetString("ClosePMPopups.ToolTip"), manager.GetString("EFMToggleButton.ToolTip"), manager.GetString("MetronomeButton.ToolTip"), manager.GetString("PMCPRFeedbackCheckbox.ToolTip"), ZalrevelUserControls.Properties.Resources.ResourceManager);
            this.wrappedContent = SetAutoResize(this.content);
        }

        public void AlterTitle(string title)
        {
            Title = title;
        }

        public void ConnectionObtained(INetClient con)
        {
        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        public void SetupParameters()
        {
            if (content == null) CreateUserControl();
            content.SetupParameters();
        }

        public void SetPaused(bool paused)
        {
            if (content == null) return;
            // Pausing disables input and dims the control to 30% opacity, and unpausing restores
            // full opacity. Before creation this does nothing, and the paused state is not stored
            // for a control created later.
            content.IsEnabled = !paused;
            content.Opacity = paused ? 0.3 : 1.0;
        }

        public void PrepareToClose()
        {
        }

        public void UpdateGUIFromCapabilities()
        {
            if (content == null) CreateUserControl();
            content.UpdateGUIFromCapabilities(ZalrevelUtil.SessionManager.get().ManikinType, Zalrevel.Startup.StartupLib.IsConnectedDirectlyToSimPadLinkBox);
        }

        public override void UpdateGUILock()
        {
            // The lock flag is always cleared here, so this pane re-enables its control whenever
            // the lock is updated. That also undoes the disabling done by SetPaused, though not
            // its dimming.
            IsGUILocked = false;
            if (this.content != null)
            {
                this.content.IsEnabled = !IsGUILocked;
            }
        }
    }
}
