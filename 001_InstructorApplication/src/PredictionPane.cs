/*
 * Hosts a native parameter-prediction component inside a plain WinForms control that is created
 * along with the pane. When a connection arrives, an adapter is built around the control's window
 * handle, and the trend change analyzer for the event hub service is set up with its attention
 * event routed to the pane. SetupParameters starts the analysis, and PrepareToClose stops it and
 * lets the adapter close. Until a connection is obtained the adapter is null, so resize and
 * monitor-parameter calls do nothing.
 */
using ZalrevelUserControls;
using NetClientLib;

namespace InstructorApplication
{
    class PredictionPane : PaneBase, IParameterContainer, IWinFormsPane
    {
        private readonly Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService _lleapEventHubHandlerService;
        System.Windows.Forms.Control control = new System.Windows.Forms.Control();
        private IMfcComponentAdapter adapter;
        
        public System.Windows.Forms.Control Control
        {
            get
            {
                return control;
            }
        }
        
        public PredictionPane(System.Windows.Forms.Form parent, Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            _lleapEventHubHandlerService = lleapEventHubHandlerService;
            ContentId = "Prediction";
            control.Resize += OnResize;
        }

        /// <summary>
        /// Moves the component window up by one ninth of the control height plus 2 pixels and makes
        /// it that much taller. Example: height 450 gives extra 52, so the window sits at y -52
        /// with height 502.
        /// </summary>
        private void OnResize(object sender, System.EventArgs e)
        {
            int extra = (int)(control.Height / 9.0) + 2;
            if (adapter != null)
                adapter.resizeWindow(0, -extra, control.Width, control.Height + extra);
        }

        #region IParameterContainer Members

        /// <summary>
        /// Failures are reported with the method name and message and are not rethrown; if
        /// CreateInstance throws, the adapter keeps its earlier value.
        /// </summary>
        public void ConnectionObtained(INetClient con)
        {
            try
            {
                adapter = Zalrevel.ParameterPrediction.MfcComponentAdapter.CreateInstance(new WndManager(control), con);
                PredictionTrendChangeAnalyzer.get(_lleapEventHubHandlerService).Setup();
                PredictionTrendChangeAnalyzer.get(_lleapEventHubHandlerService).NeedAttention += NeedAttentionEventHandler;
            }
            catch (System.Exception ex)
            {
                NetDataLib.ClientWarningManager.get().reportException(ex, "PredictionWnd.ConnectionObtained: " + ex.Message);
            }
        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        public void SetupParameters()
        {
            PredictionTrendChangeAnalyzer.get(_lleapEventHubHandlerService).StartAnalyzing();
        }

        public void SetPaused(bool paused)
        {
        }

        public void PrepareToClose()
        {
            // The adapter is closed only when it is the concrete MfcComponentAdapter; otherwise
            // only the analysis is stopped.
            PredictionTrendChangeAnalyzer.get(_lleapEventHubHandlerService).StopAnalyzing();

            (adapter as Zalrevel.ParameterPrediction.MfcComponentAdapter)?.prepareToClose();
        }

        public void UpdateGUIFromCapabilities()
        {
        }
        #endregion

        public override void UpdateGUILock()
        {
            IsGUILocked = false;
        }

        /// <summary>
        /// Monitor parameters are dropped until a connection has created the adapter.
        /// </summary>
        public void SetMonitorParametersChanged(MonitorParameter[] monPars)
        {
            if (adapter != null)
                adapter.SetMonitorParametersChanged(monPars);

        }

        /// <summary>
        /// Gives the adapter the host control's window handle; the constructor forces handle
        /// creation so that GetExternFrame has one.
        /// </summary>
        private class WndManager : IWndManager
        {
            public WndManager(System.Windows.Forms.Control ctr)
            {
                m_Control = ctr;
                m_Control.CreateControl();
            }

            public System.IntPtr GetExternFrame()
            {
                // Reports an assert when the handle is missing but still returns Handle, which
                // WinForms creates on access.
                NetDataLib.ClientWarningManager.get().reportAssert(m_Control.IsHandleCreated, "PredictionWnd.GetExternFrame");
                return m_Control.Handle;
            }

            private System.Windows.Forms.Control m_Control;
        }
    }
}
