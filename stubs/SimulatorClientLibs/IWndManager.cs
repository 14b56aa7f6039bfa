// Stand-in for the simulator client library NetClientLib's IWndManager: gives a native component the
// window it draws into.
using System;

namespace NetClientLib
{
    public interface IWndManager
    {
        IntPtr GetExternFrame();
    }
}
