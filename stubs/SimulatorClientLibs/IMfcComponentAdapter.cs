// Stand-in for the simulator client library NetClientLib's IMfcComponentAdapter: a native monitor
// component drawn into a host window.
namespace NetClientLib
{
    public interface IMfcComponentAdapter
    {
        void resizeWindow(int x, int y, int width, int height);
        void SetMonitorParametersChanged(MonitorParameter[] monitorParameters);
    }
}
