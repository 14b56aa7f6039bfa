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

        public void reportException(Exception exception, string message)
        {
            Trace.TraceWarning(message + ": " + exception);
        }

        /// <summary>Reports the message when the condition does not hold.</summary>
        public void reportAssert(bool condition, string message)
        {
            if (!condition)
                Trace.TraceWarning("Assertion failed: " + message);
        }

        public void reportError(string message)
        {
            Trace.TraceError(message);
        }

        public void addDataToLocalLog(string message)
        {
            Trace.TraceInformation(message);
        }
    }
}
