/*
 * Wraps the patient monitor control as a pane hosting WinForms content and forwards pane calls to
 * it. The control is created on first access through the UserControl property, which every member
 * goes through. Creation also subscribes the pane to messenger events that open monitor setup and
 * ECG selection dialogs on the native component. PM stays null until ConnectionObtained has
 * reached the control.
 */
using System;
using ZalrevelUtil;

using Global;
using ZalrevelUserControls;
using System.Windows.Forms;
using NetClientLib;
using Zalrevel.MfcPatientMonitor;
using NetParamLibCS;
using Zalrevel.ScenarioFileLib;
using Zalrevel.ManikinCapabilitiesHelper;
using System.Windows;

namespace InstructorApplication
{
    class PatientMonitorPane : PaneBase,  IParameterContainer, IWinFormsPane
    {
        public static readonly String PANE_ID = "PatientMonitor";

        System.Windows.Forms.Form parent;
        public PatientMonitorPane(System.Windows.Forms.Form parent)
        {
            
            this.ContentId = PANE_ID;
            this.parent = parent;
        }

        PatientMonitorControl content;
        /// <summary>
        /// Every read, including those made by Control, PM and the forwarding methods, builds the
        /// control on first use; the setter only stores it.
        /// </summary>
        private PatientMonitorControl UserControl
        {
            get
            {
                if (content == null) CreateUserControl();
                return content;
            }
            set
            {
                this.content = value;
            }
        }

        public System.Windows.Forms.Control Control
        {
            get
            {
                return UserControl;
            }
        }

        public MfcComponentAdapter PM
        {
            get { return UserControl.PM; }
        }


        /// <summary>
        /// User control is create when it's needed the first time.
        /// If this takes too long, then it's better to create it in parallel
        /// </summary>
        private void CreateUserControl()
        {
            this.UserControl = new PatientMonitorControl(parent);
            // These subscriptions are made once, because this runs only while content is null and
            // the new control is stored before they are made.
            ZalrevelUtil.Messenger.Subscribe<EventEnum>(HandleEvent);
            ZalrevelUtil.Messenger.Subscribe<ZalrevelUserControls.heartRhythmController.EventEnum>(HandleCardiacControlEvent);
        }

        private void HandleEvent(EventEnum ev)
        {
            if (ev == EventEnum.PatientMonitorSetup)
            {
                // Uses PM without a null check, so this expects a connection to have been obtained
                // before the setup event is published.
                UserControl.PM.editMonitorSetup(ZalrevelUtil.FolderManager.Get().GetLocalMonitorFileDirectory());
            }
        }

        private void HandleCardiacControlEvent(ZalrevelUserControls.heartRhythmController.EventEnum ev)
        {
            
            if (ev == ZalrevelUserControls.heartRhythmController.EventEnum.ECGEditRhythm)
            {
                // Passes true for the rhythm edit event and false for the pacemaker event; other
                // events are ignored.
                UserControl.PM.openSelectECGDialog(true);
                
            }
            else if (ev == ZalrevelUserControls.heartRhythmController.EventEnum.PaceMaker)
            {
                UserControl.PM.openSelectECGDialog(false);
            }
        }



        public void ConnectionObtained(INetClient con)
        {
            this.UserControl.ConnectionObtained(con);

        }

        protected override void VisibilityChanged(bool isVisible)
        {   
        }

        public void SetupParameters()
        {
            this.UserControl.SetupParameters();
        }

        public void SetPaused(bool paused)
        {
        }

        public void PrepareToClose()
        {
            this.UserControl.PrepareToClose();
        }

        public void UpdateGUIFromCapabilities()
        {
            this.UserControl.UpdateGUIFromCapabilities();
        }
        public override void UpdateGUILock()
        {
            // The pane's own lock update runs first, then the control reads the global lock flag
            // itself.
            base.UpdateGUILock();
            this.UserControl.UpdateGUILock();
        }

        public void SetMonitorParametersChanged(NetClientLib.MonitorParameter[] monPars)
        {
            // Skipped until a connection exists; the call is made through the adapter interface
            // type.
            if (this.PM != null)
                ((IMfcComponentAdapter)this.PM).SetMonitorParametersChanged(monPars);
        }

    }

}
