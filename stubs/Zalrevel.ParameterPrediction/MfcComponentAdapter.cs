// Stand-in for the native parameter prediction component's adapter (Zalrevel.ParameterPrediction):
// the component draws predicted parameter trends into the host's window. The stand-in draws
// nothing; it keeps what the host hands it (window, bounds, monitor parameters).
using System;
using System.Drawing;
using NetClientLib;

namespace Zalrevel.ParameterPrediction
{
    public class MfcComponentAdapter : IMfcComponentAdapter
    {
        private readonly IntPtr frame;
        private readonly INetClient connection;
        private Rectangle bounds;
        private MonitorParameter[] monitorParameters = new MonitorParameter[0];
        private bool closed;

        protected MfcComponentAdapter(IntPtr frame, INetClient connection)
        {
            this.frame = frame;
            this.connection = connection;
        }

        public static IMfcComponentAdapter CreateInstance(IWndManager wndManager, INetClient connection)
        {
            return new MfcComponentAdapter(wndManager.GetExternFrame(), connection);
        }

        public void resizeWindow(int x, int y, int width, int height)
        {
            bounds = new Rectangle(x, y, width, height);
        }

        public void SetMonitorParametersChanged(MonitorParameter[] parameters)
        {
            if (!closed)
                monitorParameters = parameters ?? new MonitorParameter[0];
        }

        public void prepareToClose()
        {
            closed = true;
        }
    }
}
