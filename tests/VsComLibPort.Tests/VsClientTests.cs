using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using VsDevice;
using Xunit;

namespace VsComLibPort.Tests
{
    /// <summary>
    /// VSComClient and VSParameterManager against the VS device stand-in on 127.0.0.1:7558. One class, so
    /// its tests run one after another on that fixed port.
    /// </summary>
    public class VsClientTests : IDisposable
    {
        private const string Address = "127.0.0.1";
        private Device device;
        private readonly VSComClient client = new VSComClient(null);
        private readonly ManualResetEventSlim established = new ManualResetEventSlim();
        private readonly ManualResetEventSlim disconnected = new ManualResetEventSlim();
        /// <summary>
        /// A concurrent queue, so handler writes and the test's polling reads can overlap.
        /// </summary>
        private readonly ConcurrentQueue<KeyValuePair<VSParameter, object>> changes = new ConcurrentQueue<KeyValuePair<VSParameter, object>>();

        public VsClientTests()
        {
            client.ConnectionEstablished += (s, e) => established.Set();
            client.ConnectionDisconnected += (s, e) => disconnected.Set();
        }

        public void Dispose()
        {
            client.Dispose();
            // device stays null if a test fails before Connect creates it.
            device?.Dispose();
        }

        private VSParameterManager Connect()
        {
            device = new Device(Address);
            Net.Until(() => Net.Listening(Device.DefaultPort), "the device to listen");
            VSParameterManager manager = client.ParameterManager;
            // Subscribed before StartConnect, so no report that follows the connection is missed.
            manager.ParameterChanged += (s, p, v) => changes.Enqueue(new KeyValuePair<VSParameter, object>(p, v));

            Assert.True(client.StartConnect(Address));
            Assert.True(established.Wait(10000), "ConnectionEstablished did not fire");
            return manager;
        }

        [Fact]
        public void StartConnect_EstablishesTheConnection()
        {
            VSParameterManager manager = Connect();

            Assert.Equal(VSConnectionStatus.Connected, manager.Status);
        }

        [Theory]
        [InlineData(72, "72")]
        [InlineData(true, "True")]
        [InlineData(false, "False")]
        public void SetOnServer_ReachesTheDeviceAndComesBack(object value, string text)
        {
            VSParameterManager manager = Connect();
            // HR is registered before it is set, so its change is reported back.
            manager.Register(new[] { VSParameter.HR });

            // A bool is passed to the bool overload and any other value to the int overload.
            if (value is bool flag)
                manager.SetOnServer(VSParameter.HR, flag);
            else
                manager.SetOnServer(VSParameter.HR, (int)value);

            // The value comes back as text, "True" or "False" for bools, so the expected text is
            // compared and not the value object.
            Net.Until(() => changes.Any(c => c.Key == VSParameter.HR && text.Equals(c.Value)), "HR back from the device");
            Assert.Equal(text, device.GetValue("HR"));
            Assert.Equal(text, manager["HR"]);
        }

        [Fact]
        public void EmitEventToServer_ReachesTheDevice()
        {
            VSParameterManager manager = Connect();

            manager.EmitEventToServer(VSParameter.EventCalibrateCuff);

            Net.Until(() => device.Events.Contains("EventCalibrateCuff"), "the event at the device");
        }

        [Fact]
        public void UnknownNameFromTheDevice_RaisesNothing()
        {
            VSParameterManager manager = Connect();

            // The unknown name is reported first and RR second; once RR has arrived, a single
            // queued change shows the unknown name raised nothing.
            device.Report(new KeyValuePair<string, string>("NoSuchVsParameter", "1"));
            device.Report(new KeyValuePair<string, string>("RR", "12"));

            Net.Until(() => changes.Any(c => c.Key == VSParameter.RR), "RR from the device");
            Assert.Single(changes);
        }

        [Fact]
        public void Disconnect_RaisesConnectionDisconnected()
        {
            VSParameterManager manager = Connect();

            client.Disconnect();

            // IsSet is checked without waiting, so ConnectionDisconnected must have fired by the
            // time Disconnect returns.
            Assert.True(disconnected.IsSet);
            Assert.Equal(VSConnectionStatus.Disconnected, manager.Status);
        }

        [Fact]
        public void StartConnect_WhereNothingListens_ReturnsFalseAndCanBeRetried()
        {
            // The test relies on no device listening yet, so the first StartConnect must fail.
            Assert.False(Net.Listening(Device.DefaultPort));

            Assert.False(client.StartConnect(Address));
            Assert.False(established.IsSet);

            VSParameterManager manager = Connect();
            manager.EmitEventToServer(VSParameter.EventCalibrateCuff);
            device.Report(new KeyValuePair<string, string>("RR", "12"));
            manager.Register(new[] { VSParameter.HR });
            manager.SetOnServer(VSParameter.HR, 60);

            // HR comes back after the event and RR, so each has been handled as often as it will be.
            Net.Until(() => changes.Any(c => c.Key == VSParameter.HR), "HR back from the device");
            // Exactly one RR change and one device event show that the failed first attempt left
            // nothing behind that would double them.
            Assert.Single(changes, c => c.Key == VSParameter.RR);
            Assert.Single(device.Events);
        }
    }
}
