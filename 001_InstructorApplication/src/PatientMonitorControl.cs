/*
 * Hosts a native patient monitor component inside a WinForms control. ConnectionObtained creates
 * the component adapter with this control's window handle as its frame, registers a command
 * callback and sizes it. After that, OnResize keeps the native window matched to the client area.
 * PM is null until a connection arrives, so calls that reach it are skipped. SetupParameters also
 * wires two server event parameters: a layout change notice makes local monitor layouts be copied
 * to the server, and a second event is then triggered.
 */
using System;
using System.Windows.Forms;
using NetClientLib;
using System.IO;
using ZalrevelUtil;
using System.Drawing;
using Zalrevel.Startup;
using NetParamLibCS;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.MfcPatientMonitor;

namespace InstructorApplication
{
    public class PatientMonitorControl : UserControl
    {
        /// <summary>
        /// Gives the native component its host window as the handle of the wrapped control; reading
        /// Handle creates the window if it does not exist yet.
        /// </summary>
        protected internal class ZalrevelWndManager : IWndManager
        {

            private Control m_Control;

            public ZalrevelWndManager(Control ctr)
            {
                m_Control = ctr;
            }

            public IntPtr GetExternFrame()
            {
                return m_Control.Handle;
            }
        }
        private IMfcComponentAdapter adapter;
        private static String parameterListName = ZalrevelUtil.SessionManager.GetApplicationParameterListName("CL");
        ParameterDocEvent mPMLayoutListChanged;
        ParameterDocEvent mPMLayoutListChangedOnServer;

        public PatientMonitorControl(Form parent)
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PMControl";
            this.ResumeLayout(false);
            this.PerformLayout();
            BackColor = Color.Transparent;
            Dock = DockStyle.Fill;
            DoubleBuffered = true;
            Resize += OnResize;
        }

        public void OnResize(object sender, EventArgs args)
        {
            if (this.adapter != null)
            {
                int x = this.ClientRectangle.X;
                int y = this.ClientRectangle.Y;
                int width = this.ClientRectangle.Width;
                int height = this.ClientRectangle.Height;
                // ClientRectangle always starts at 0, 0, so a 400 by 300 control passes 0, 0, 400,
                // 300.
                adapter.resizeWindow(x, y, width, height);
            }
        }



        public void PrepareToClose()
        {
            if (this.PM != null)
                this.PM.prepareToClose();
        }

        /// <summary>
        /// WM_USER is the base of the Windows private message range; the ids below are offsets from
        /// it.
        /// </summary>
        private const int WM_USER = 0x0400;
        private const int WM_SCENARIOUNPACKED = WM_USER + 544;
        private const int WM_DEBRIEFINGFAILED = WM_USER + 545;

        private void OnPMCommand(int id)
        {
            // Only the scenario-unpacked id is acted on; every other id, including the debriefing
            // one, is ignored.
            if (id == WM_SCENARIOUNPACKED)
            {
                Messenger.Publish(EventEnum.ScenarioUnpacked);
            }
        }

        public void ConnectionObtained(INetClient newConnection)
        {
            try
            {
                this.adapter = MfcComponentAdapter.CreateInstance( new ZalrevelWndManager(this), newConnection, null);
                this.PM.setCommandCallback(OnPMCommand);
                // Called with null arguments only to push the current size to the newly created
                // native window.
                this.OnResize(null, null);
            }
            catch (Exception ex)
            {
                // Failures are reported and swallowed, so the caller carries on. If the adapter
                // was created before the failure, PM is non-null afterwards.
                NetDataLib.ClientWarningManager.get().reportException(ex, "MFCPatientMonitorControl.ConnectionObtained: " + ex.Message);
            }
        }

        public MfcComponentAdapter PM
        {
            // Casting a null adapter gives null, which is what the null checks on PM rely on.
            get { return (MfcComponentAdapter) this.adapter; }
        }

        public bool IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum responseId)
        {
            return ManikinCapabilitiesModel.get().HasFeature(responseId, ZalrevelUtil.SessionManager.get().ManikinType);
        }

        public void UpdateGUIFromCapabilities()
        {
            if(this.PM != null)
            {
                // Passes 0 when the current manikin type has the cyanosis legend feature and 2
                // when it does not.
                var cyanosisState = this.IsParameterSupported(Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.CyanosisLegend) ? 0 : 2;
                this.PM.CyanosisControlVisibleState(cyanosisState);
            }
        }
        public void UpdateGUILock()
        {
            this.Enabled = !Global.MainWindowLib.IsGUILocked;
        }

        public void SetupParameters()
        {
            ParameterMaker parMaker = ParameterMaker.sGet();
            mPMLayoutListChanged = (ParameterDocEvent)parMaker.createServerMirrorParameter(parameterListName, "SAPS_layoutListChanged", ParameterType.Event);
            mPMLayoutListChanged.AddEventListener(PMLayoutListChangedEvent);
            // This second event is only triggered, never listened to here;
            // PMLayoutListChangedEvent triggers it after the copy.
            mPMLayoutListChangedOnServer = (ParameterDocEvent)parMaker.createServerMirrorParameter(parameterListName, "SAPS_layoutListChangedOnServer", ParameterType.Event);
            if (this.PM != null)
                this.PM.setupParameters();
        }

        private void PMLayoutListChangedEvent(object sender, EventArgs args)
        {
            string localDir = ZalrevelUtil.FolderManager.Get().GetLocalMonitorFileDirectory();
            // When the local layout folder is missing nothing is copied, but the server event is
            // still triggered.
            if (Directory.Exists(localDir))
                SessionManager.get().copyLayoutsToServer(localDir);
            // Relies on SetupParameters having created this parameter, which holds because this
            // method only runs as a listener registered there.
            mPMLayoutListChangedOnServer.TriggerEvent(this, null);
        }
    }


}
