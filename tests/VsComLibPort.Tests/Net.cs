using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace VsComLibPort.Tests
{
    internal static class Net
    {
        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static bool Listening(int port)
        {
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == port);
        }

        /// <summary>Waits up to 5 s for the condition and fails the test if it does not hold.</summary>
        public static void Until(Func<bool> condition, string what)
        {
            Assert.True(SpinWait.SpinUntil(condition, 5000), "Timed out waiting for " + what);
        }
    }
}
