// Stand-in for the public user-control library's log (ZalrevelUserControlsPublic.Tools.Log): writes to
// the trace output.
using System;
using System.Diagnostics;

namespace ZalrevelUserControlsPublic.Tools
{
    public static class Log
    {
        public static void Info(string message)
        {
            Trace.WriteLine("INFO " + message);
        }

        public static void Error(Exception ex, string message)
        {
            Trace.WriteLine("ERROR " + message + ": " + ex);
        }
    }
}
