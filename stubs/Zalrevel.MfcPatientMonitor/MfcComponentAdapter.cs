// Stand-in for the native patient monitor component's adapter (Zalrevel.MfcPatientMonitor): the
// component draws the simulator's patient monitor into the host's window. The stand-in draws nothing,
// has no setup editor or dialogs and sends no commands.
using System;
using NetClientLib;

namespace Zalrevel.MfcPatientMonitor
{
    public class MfcComponentAdapter : IMfcComponentAdapter
    {
        public static IMfcComponentAdapter CreateInstance(IWndManager wndManager, INetClient connection, object settings)
        {
            return new MfcComponentAdapter();
        }

        public void setCommandCallback(Action<int> callback)
        {
        }

        public void resizeWindow(int x, int y, int width, int height)
        {
        }

        public void SetMonitorParametersChanged(MonitorParameter[] parameters)
        {
        }

        public void CyanosisControlVisibleState(int state)
        {
        }

        public void setupParameters()
        {
        }

        public void editMonitorSetup(string directory)
        {
        }

        public void openSelectECGDialog(bool rhythm)
        {
        }

        public void prepareToClose()
        {
        }
    }
}
