/*
 * Wraps a CirculationAndFluidsStatus WPF control that is created in the constructor, and passes
 * setup, pause and capability calls straight to it.
 */
using ZalrevelUserControlsWPF;
using ZalrevelUtil;
using NetClientLib;

namespace InstructorApplication
{

    class CirculationAndFluidsStatusPane : PaneBase, IParameterContainer, IPaneContent
    {
        /// <summary>
        /// A public constant, so the id can be referenced without an instance of the pane.
        /// </summary>
        public const string PANE_ID = "AutoCirculationFluids";
        readonly CirculationAndFluidsStatus _control;
        readonly object _content;

        public object Content
        {
            get { return _content; }
        }
        public CirculationAndFluidsStatusPane()
        {
            _control = new CirculationAndFluidsStatus();
            // The auto-resize wrapper, not the bare control, is what Content returns.
            _content = SetAutoResize(_control);
            this.ContentId = PANE_ID;
        }

        #region IParameterContainer Members

        public void ConnectionObtained(INetClient con)
        {
        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        public void SetupParameters()
        {
            _control.SetupParameters();
        }

        /// <summary>
        /// The paused control is also dimmed to 30 percent opacity and goes back to full opacity
        /// when resumed.
        /// </summary>
        public void SetPaused(bool paused)
        {
            _control.SetPaused(paused);
            _control.Opacity = (paused) ? 0.3 : 1;
        }

        public void PrepareToClose()
        {
        }

        /// <summary>
        /// Capabilities come from the manikin type of the current session.
        /// </summary>
        public void UpdateGUIFromCapabilities()
        {
            _control.UpdateGUIFromCapabilities(SessionManager.get().ManikinType);
        }
        #endregion
    }
}
