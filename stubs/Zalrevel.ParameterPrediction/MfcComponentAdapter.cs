// Stand-in for the native parameter prediction component's adapter (Zalrevel.ParameterPrediction): the
// component draws predicted parameter trends into the host's window. The stand-in draws nothing.
using NetClientLib;

namespace Zalrevel.ParameterPrediction
{
    public class MfcComponentAdapter : IMfcComponentAdapter
    {
        public static IMfcComponentAdapter CreateInstance(IWndManager wndManager, INetClient connection)
        {
            return new MfcComponentAdapter();
        }

        public void resizeWindow(int x, int y, int width, int height)
        {
        }

        public void SetMonitorParametersChanged(MonitorParameter[] parameters)
        {
        }

        public void prepareToClose()
        {
        }
    }
}
