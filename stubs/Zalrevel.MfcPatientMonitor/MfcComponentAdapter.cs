// Stand-in for the native patient monitor component's adapter (Zalrevel.MfcPatientMonitor): the
// component draws the simulator's patient monitor into the host's window. The stand-in draws
// nothing; it keeps what the host hands it (window, bounds, monitor parameters, states).
using System;
using System.Drawing;
using NetClientLib;

namespace Zalrevel.MfcPatientMonitor
{
    public class MfcComponentAdapter : IMfcComponentAdapter
    {
        private readonly IntPtr frame;
        private readonly INetClient connection;
        private Action<int> commandCallback;
        private Rectangle bounds;
        private MonitorParameter[] monitorParameters = new MonitorParameter[0];
        private int cyanosisVisibleState;
        private string monitorSetupDirectory;

        protected MfcComponentAdapter(IntPtr frame, INetClient connection)
        {
            this.frame = frame;
            this.connection = connection;
        }

        public static IMfcComponentAdapter CreateInstance(IWndManager wndManager, INetClient connection, object settings)
        {
            return new MfcComponentAdapter(wndManager.GetExternFrame(), connection);
        }

        /// <summary>The component reports its commands (window message ids) through this callback.</summary>
        public void setCommandCallback(Action<int> callback)
        {
            commandCallback = callback;
        }

        public void resizeWindow(int x, int y, int width, int height)
        {
            bounds = new Rectangle(x, y, width, height);
        }

        public void SetMonitorParametersChanged(MonitorParameter[] parameters)
        {
            monitorParameters = parameters ?? new MonitorParameter[0];
        }

        public void CyanosisControlVisibleState(int state)
        {
            cyanosisVisibleState = state;
        }

        public void setupParameters()
        {
        }

        /// <summary>The component's setup editor works on the monitor files of this directory.</summary>
        public void editMonitorSetup(string directory)
        {
            monitorSetupDirectory = directory;
        }

        /// <summary>True opens the rhythm selection, false the pacemaker; the stand-in has no dialog to show.</summary>
        public void openSelectECGDialog(bool rhythm)
        {
        }

        public void prepareToClose()
        {
            commandCallback = null;
        }
    }
}
