// Stands in for the simulator's VS device, the host that VSComClient connects to as a bridge
// client on port 7558. It runs on the link library's own NetworkServer: its value controller holds
// the bridge parameters, it raises EventBridgeReady once a client's handshake is through, keeps the
// VS parameters and events clients write, and reports watched names back to them.
using System;
using System.Collections.Generic;
using System.Linq;
using VsComLibPort;

namespace VsDevice
{
    public class Device : NetworkServer
    {
        public const int DefaultPort = 7558;

        private readonly object sync = new object();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private readonly List<string> events = new List<string>();
        private HashSet<string> watches = new HashSet<string>();
        private readonly Action<string> log;

        private readonly Parameter toManikin;
        private readonly Parameter eventToManikin;
        private readonly Parameter parameterWatches;
        private readonly Parameter fromManikin;
        private readonly Parameter eventBridgeReady;

        public Device(string address, int port = DefaultPort, Action<string> log = null)
            : base(new ParameterControllerList(), address, port)
        {
            this.log = log;
            ParameterController controller = ValueParamController;
            toManikin = controller.Add(new Parameter("BridgeVS2ParameterToManikin", new ListType()));
            eventToManikin = controller.Add(new Parameter("BridgeVS2EventToManikin", ""));
            parameterWatches = controller.Add(new Parameter("BridgeVS2ParameterWatches", ""));
            fromManikin = controller.Add(new Parameter("BridgeVS2ParameterFromManikin", new ListType()));
            eventBridgeReady = controller.Add(new Parameter("EventBridgeReady", false));
            controller.Add(new Parameter("SupportedFeatures", ""));

            toManikin.ValueChanged += ParameterWritten;
            eventToManikin.ValueChanged += EventEmitted;
            parameterWatches.ValueChanged += WatchesSet;
        }

        /// <summary>The value a client last wrote for a VS parameter, or null.</summary>
        public string GetValue(string name)
        {
            lock (sync)
                return values.TryGetValue(name, out string value) ? value : null;
        }

        /// <summary>The events clients have emitted, oldest first.</summary>
        public string[] Events
        {
            get { lock (sync) return events.ToArray(); }
        }

        /// <summary>
        /// Sends names and values to the clients through BridgeVS2ParameterFromManikin, as the
        /// device does when parameters change.
        /// </summary>
        public void Report(params KeyValuePair<string, string>[] changes)
        {
            if (changes.Length == 0)
                return;
            fromManikin.clearCompositeValues();
            foreach (KeyValuePair<string, string> change in changes)
                fromManikin.setCompositeValue(change.Key, change.Value);
            fromManikin.commitCompositeValues();
        }

        /// <summary>
        /// Once the handshake is through (all values and AllSendt sent), the client is told the
        /// bridge is ready.
        /// </summary>
        public override void OnAcceptClient(int clientId)
        {
            base.OnAcceptClient(clientId);
            log?.Invoke("client " + clientId + " accepted");
            eventBridgeReady.setValue(true, true);
        }

        private static bool FromClient(Parameter parameter)
        {
            return parameter.LastModifier > (int)ParameterOwner_t.FromBridge;
        }

        private void ParameterWritten(object sender, EventArgs e)
        {
            if (!FromClient(toManikin))
                return;
            var watched = new List<KeyValuePair<string, string>>();
            lock (sync)
            {
                foreach (KeyValuePair<string, object> entry in (ListType)toManikin.getValue())
                {
                    string value = Convert.ToString(entry.Value);
                    values[entry.Key] = value;
                    log?.Invoke("set " + entry.Key + " = " + value);
                    if (watches.Contains(entry.Key))
                        watched.Add(new KeyValuePair<string, string>(entry.Key, value));
                }
            }
            Report(watched.ToArray());
        }

        private void EventEmitted(object sender, EventArgs e)
        {
            if (!FromClient(eventToManikin))
                return;
            string name = (string)eventToManikin.getValue();
            lock (sync)
                events.Add(name);
            log?.Invoke("event " + name);
        }

        private void WatchesSet(object sender, EventArgs e)
        {
            if (!FromClient(parameterWatches))
                return;
            KeyValuePair<string, string>[] held;
            lock (sync)
            {
                watches = new HashSet<string>(((string)parameterWatches.getValue())
                    .Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
                held = watches.Where(values.ContainsKey).Select(n => new KeyValuePair<string, string>(n, values[n])).ToArray();
            }
            log?.Invoke("watching " + string.Join(",", watches));
            Report(held);
        }
    }
}
