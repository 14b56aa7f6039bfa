// Connects VSComClient to a VS device (the stand-in in stubs/VsDevice) on port 7558, registers a
// few parameters, sets them, prints what comes back and the manager's ToText, and disconnects.
// Usage: VsClientExample [address] (127.0.0.1).
using System;
using System.Threading;
using VsComLibPort;

namespace VsClientExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            // The error callback prints only reports that carry an exception; reports with text
            // alone are dropped.
            var client = new VSComClient((ex, text) => { if (ex != null) Console.WriteLine(text + ": " + ex.Message); });
            var established = new ManualResetEventSlim();
            // Counts the three values expected back from the device, one for each parameter set
            // below.
            var allBack = new CountdownEvent(3);
            client.ConnectionEstablished += (s, e) => established.Set();
            VSParameterManager manager = client.ParameterManager;
            manager.ParameterChanged += (s, parameter, value) =>
            {
                Console.WriteLine("back from the device: " + parameter + " = " + value);
                // The IsSet check stops Signal from throwing once three changes have arrived,
                // because the handler keeps running for any later change.
                if (!allBack.IsSet) allBack.Signal();
            };

            // If StartConnect fails, the wait is skipped; otherwise ConnectionEstablished has up
            // to 5 seconds to arrive, and without it the program exits with 1.
            if (!client.StartConnect(address) || !established.Wait(5000))
            {
                Console.WriteLine("No VS device at " + address + ":7558");
                return 1;
            }
            Console.WriteLine("Connected, status " + manager.Status);

            manager.Register(new[] { VSParameter.HR, VSParameter.RR, VSParameter.UseFahrenheit });
            manager.SetOnServer(VSParameter.HR, 72);
            manager.SetOnServer(VSParameter.RR, 14);
            manager.SetOnServer(VSParameter.UseFahrenheit, true);
            manager.EmitEventToServer(VSParameter.EventCalibrateCuff);
            // The result is ignored, so after 5 seconds the program prints and disconnects even if
            // fewer than three values came back.
            allBack.Wait(5000);

            Console.Write(manager.ToText());
            client.Disconnect();
            Console.WriteLine("Disconnected, status " + manager.Status);
            return 0;
        }
    }
}
