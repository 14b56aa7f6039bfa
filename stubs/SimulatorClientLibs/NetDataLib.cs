// Stand-in for the simulator client library NetDataLib: the client's warning reporter, which
// writes to the trace log.
using System;
using System.Diagnostics;

namespace NetDataLib
{
    public sealed class ClientWarningManager
    {
        private static readonly ClientWarningManager instance = new ClientWarningManager();

        public static ClientWarningManager get() => instance;

        public void reportException(Exception exception)
        {
            Trace.TraceWarning(exception.ToString());
        }
    }
}
