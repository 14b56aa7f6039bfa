// Stand-in for the util library's Profiler (ZalrevelUtil): writes each reported mark, with the time
// since the program started, to the trace output.
using System.Diagnostics;

namespace ZalrevelUtil
{
    public static class Profiler
    {
        private static readonly Stopwatch clock = Stopwatch.StartNew();

        public static void Report(string mark)
        {
            Trace.WriteLine("PROFILE " + clock.ElapsedMilliseconds + " ms " + mark);
        }
    }
}
