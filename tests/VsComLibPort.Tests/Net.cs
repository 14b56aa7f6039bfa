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
        /// <summary>
        /// A free port below the ephemeral range (32768 and up), so no outgoing connection takes it
        /// before the server binds it.
        /// </summary>
        public static int FreePort()
        {
            var random = new Random();
            for (int attempt = 0; ; attempt++)
            {
                int port = random.Next(20000, 32000);
                try
                {
                    var listener = new TcpListener(IPAddress.Loopback, port);
                    listener.Start();
                    listener.Stop();
                    return port;
                }
                catch (SocketException) when (attempt < 100)
                {
                }
            }
        }

        public static bool Listening(int port)
        {
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(e => e.Port == port);
        }

        /// <summary>Waits up to 10 s for the condition and fails the test if it does not hold.</summary>
        public static void Until(Func<bool> condition, string what)
        {
            Assert.True(SpinWait.SpinUntil(condition, 10000), "Timed out waiting for " + what);
        }
    }
}
