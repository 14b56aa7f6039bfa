// Stand-in for the simulator client library NetDataLib's Log: information and error lines, written
// to the trace log.
using System;
using System.Diagnostics;

namespace NetDataLib
{
    public static class Log
    {
        public static void Info(string message)
        {
            Trace.TraceInformation(message);
        }

        public static void Error(Exception exception, string message)
        {
            Trace.TraceError(message + ": " + exception);
        }
    }
}
