/*
 * Tests the client-server parameter link over loopback TCP. Most tests start a NetworkServer on
 * the instance's port with Serve, connect NetworkClients through Connect, and use Net.Until to
 * wait for values to appear on the far side. Make builds a parameter from a kind and a seed, and
 * calling it again with the same seed gives the expected value, which Holds compares against what
 * a controller holds. Other tests send raw bytes to a client, clash names in controllers, or reuse
 * a busy port. Every server and client a test creates is kept in a field so Dispose can close it
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace VsComLibPort.Tests
{
    public class LinkTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own port from
        /// Net.FreePort.
        /// </summary>
        private readonly int port = Net.FreePort();
        private NetworkServer server;
        private readonly List<NetworkClient> clients = new List<NetworkClient>();

        public void Dispose()
        {
            foreach (NetworkClient client in clients)
                client.Dispose();
            // server is still null in tests that never call Serve, such as the name-clash and
            // bad-frame tests.
            server?.Dispose();
        }

        private void Serve()
        {
            server = new NetworkServer(new ParameterControllerList(), "127.0.0.1", port);
            // Waits until the OS lists a listener on the port, so a following Connect does not
            // race the server's startup.
            Net.Until(() => Net.Listening(port), "the server to listen");
        }

        private ParameterController Connect(NetworkClientTypes type, out int clientId)
        {
            var list = new ParameterControllerList();
            var client = new NetworkClient();
            // Added before connecting, so Dispose closes it even if an assert below fails.
            clients.Add(client);
            var connected = new ManualResetEventSlim();
            // Subscribed before Initialize and ConnectToServer, so the event cannot fire before
            // the handler is attached.
            client.ConnectedToServer += (s, e) => connected.Set();
            client.Initialize("testhost", port, type, list, null);

            Assert.True(client.ConnectToServer("127.0.0.1", port));
            Assert.True(connected.Wait(10000), "ConnectedToServer did not fire");
            // The id is read from the ClientID parameter of this client's main network controller
            // once the handshake has raised ConnectedToServer.
            clientId = (int)list.getMainNetworkController(client).getParameterReference("ClientID").getValue();
            // The tests add parameters to this value controller and read from it.
            return list.getMainValueController(client);
        }

        private static bool Holds(ParameterController controller, string name, object value)
        {
            if (!controller.testIfParameterExists(name))
                return false;
            object held = controller.getParameterReference(name).getValue();
            // Event values match on type alone, so the fresh EventType from Make stands for any
            // event received.
            if (value is EventType)
                return held is EventType;
            // Both lists are sorted by key before comparing, so entry order does not matter:
            // Count, Label, On, Rate on either side.
            if (value is ListType expected)
                return held is ListType list && expected.OrderBy(e => e.Key).SequenceEqual(list.OrderBy(e => e.Key));
            return value.Equals(held);
        }

        private static Parameter Make(string kind, string name, int seed)
        {
            switch (kind)
            {
                case "int": return new Parameter(name, seed);
                case "string": return new Parameter(name, "text" + seed);
                // Seed 4 gives true and seed 7 gives false, so both directions send a different
                // bool.
                case "bool": return new Parameter(name, seed % 2 == 0);
                // Seed 4 gives 4.25, which is exact in binary, so Equals on the received double
                // can match.
                case "double": return new Parameter(name, seed + 0.25);
                // Longer than 65535 bytes, so it travels in a large frame.
                case "large": return new Parameter(name, new string('x', 70000 + seed));
                case "event":
                    var occurred = new Parameter(name, false);
                    occurred.setValue(new EventType());
                    return occurred;
                default:
                    // The default case serves "list": a ListType mixing int, bool, double and
                    // string entries, varied by the seed.
                    var list = new ListType();
                    list["Count"] = seed;
                    list["On"] = true;
                    list["Rate"] = 1.5;
                    list["Label"] = "entry" + seed;
                    return new Parameter(name, list);
            }
        }

        [Fact]
        public void Handshake_GivesClientIdAndRaisesConnectedToServer()
        {
            Serve();

            Connect(NetworkClientTypes.MASTER_CLIENT_TYPE, out int clientId);

            // On a fresh server, the first client is given id 1.
            Assert.Equal(1, clientId);
            Assert.Equal(1, server.NumConnectedClients);
        }

        [Theory]
        [InlineData("int")]
        [InlineData("string")]
        [InlineData("bool")]
        [InlineData("double")]
        [InlineData("large")]
        [InlineData("event")]
        [InlineData("list")]
        public void ValueParameter_ArrivesOnTheOtherSide(string kind)
        {
            Serve();
            ParameterController clientValues = Connect(NetworkClientTypes.MASTER_CLIENT_TYPE, out _);

            Parameter fromServer = Make(kind, "FromServer", 4);
            server.ValueParamController.Add(fromServer);
            // Make is called again with the same seed under a throwaway name only to get an equal
            // expected value.
            Net.Until(() => Holds(clientValues, "FromServer", Make(kind, "x", 4).getValue()), "the server's value at the client");

            // Seed 7 makes the client's value differ from the server's seed-4 value.
            clientValues.Add(Make(kind, "FromClient", 7));
            Net.Until(() => Holds(server.ValueParamController, "FromClient", Make(kind, "x", 7).getValue()), "the client's value at the server");
        }

        [Fact]
        public void ChangeFromOneClient_ReachesTheOtherAndNotItsSender()
        {
            Serve();
            ParameterController first = Connect(NetworkClientTypes.MASTER_CLIENT_TYPE, out int firstId);
            ParameterController second = Connect(NetworkClientTypes.DEBUG_CLIENT_TYPE, out _);
            // Let both clients take in what the second handshake sent them.
            server.ValueParamController.Add(new Parameter("Barrier", 1));
            // Both clients must hold the barrier before the test goes on, so anything the second
            // handshake sent has been taken in.
            Net.Until(() => Holds(first, "Barrier", 1) && Holds(second, "Barrier", 1), "the barrier at both clients");

            var shared = new Parameter("Shared", 5);
            int changesAtSender = 0;
            // Interlocked, since ValueChanged may be raised on a network thread while the test
            // thread reads the count.
            shared.ValueChanged += (s, e) => Interlocked.Increment(ref changesAtSender);
            first.Add(shared);
            shared.setValue(6);
            Net.Until(() => Holds(second, "Shared", 6), "the change at the other client");

            // Anything echoed to the sender would come before this marker.
            server.ValueParamController.Add(new Parameter("Marker", true));
            Net.Until(() => Holds(first, "Marker", true), "the marker at the sender");
            // The marker was sent after the change, so any echo to the sender has been handled by
            // now, and the count must still be 2.
            Assert.Equal(2, changesAtSender);
            // The second client records the first client's id as the last modifier.
            Assert.Equal(firstId, second.getParameterReference("Shared").LastModifier);
        }

        [Fact]
        public void Controllers_KeepOneParameterPerNameAndRejectNameClashes()
        {
            var controller = new ParameterController(null);
            Parameter rate = controller.Add(new Parameter("Rate", 1));
            // A second Add under the same name and with the same value type returns the existing
            // parameter and gives it the new value.
            Assert.Same(rate, controller.Add(new Parameter("Rate", 2)));
            Assert.Equal(2, rate.getValue());
            // The same name with a different value type is rejected.
            Assert.Throws<ArgumentException>(() => controller.Add(new Parameter("Rate", "one")));

            var list = new ParameterControllerList();
            list.addParameterController("Extra", new ParameterController(null));
            // Controller names within a list must be unique as well.
            Assert.Throws<ArgumentException>(() => list.addParameterController("Extra", new ParameterController(null)));
        }

        [Theory]
        // Large header whose 32-bit length reads as -1.
        [InlineData(new byte[] { 0x81, 0xFF, 0xFF, 0xFF, 0xFF }, "Invalid message length")]
        // One data byte, but the trailing length reads 2.
        [InlineData(new byte[] { 0x01, 0x00, 0x01, 0x08, 0x00, 0x02 }, "Message length did not verify")]
        public void BadFrameLength_RaisesCommErrorException(byte[] frame, string error)
        {
            // Port 0 lets the OS choose a free port; this listener plays a server that only writes
            // raw bytes.
            var peer = new TcpListener(IPAddress.Loopback, 0);
            peer.Start();
            var client = new NetworkClient();
            clients.Add(client);
            var raised = new ManualResetEventSlim();
            string message = null;
            // The message is stored before the event is set, so it can be read once Wait returns.
            client.CommErrorException += (s, e) => { message = e.message; raised.Set(); };

            Assert.True(client.ConnectToServer("127.0.0.1", ((IPEndPoint)peer.LocalEndpoint).Port));
            using (TcpClient raw = peer.AcceptTcpClient())
            {
                // The raw socket stays open until the error is raised, so the error comes from the
                // frame and not from a closed connection.
                raw.GetStream().Write(frame, 0, frame.Length);
                Assert.True(raised.Wait(10000));
            }
            peer.Stop();
            Assert.Contains(error, message);
        }

        [Fact]
        public void ServerOnAPortInUse_LeavesTheProcessAndTheFirstServerRunning()
        {
            Serve();

            // Its listener cannot start; that must not end the process.
            using (new NetworkServer(new ParameterControllerList(), "127.0.0.1", port))
            {
                // A client still reaches the first server and is given id 1, so that server kept
                // running.
                Connect(NetworkClientTypes.MASTER_CLIENT_TYPE, out int clientId);
                Assert.Equal(1, clientId);
            }
        }

        [Fact]
        public void Dispose_EndsTheServerQuietly()
        {
            Serve();
            Connect(NetworkClientTypes.MASTER_CLIENT_TYPE, out _);

            server.Dispose();

            // The listener is first seen to close, then a real connection attempt must be refused.
            Net.Until(() => !Net.Listening(port), "the listener to close");
            using (var probe = new TcpClient())
                Assert.Throws<SocketException>(() => probe.Connect("127.0.0.1", port));
        }
    }
}
