// Runs the VS device stand-in until Ctrl+C. Usage: VsDevice [address] [port] (127.0.0.1, 7558).
using System;
using System.Threading;

namespace VsDevice
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            int port = args.Length > 1 ? int.Parse(args[1]) : Device.DefaultPort;

            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();

            using (new Device(address, port, Console.WriteLine))
            {
                Console.WriteLine("VS device stand-in listening on " + address + ":" + port + " (Ctrl+C stops it)");
                stop.Wait();
            }
            return 0;
        }
    }
}
