/*
 * Keeps named ParameterControllers in a concurrent map and creates three well-known ones on first
 * request. Each of those gets a MessageTypes parameter that tells senders which message type to
 * use for its parameters. Other controllers can be added under any unused name and looked up by
 * name.
 */
using System;
using System.Collections.Concurrent;


namespace VsComLibPort
{
    public class ParameterControllerList
    {
        public ParameterControllerList()
        {
            m_ParameterControllerList = new ConcurrentDictionary<string, ParameterController>();
        }

        /// <summary>
        /// A name already present throws ArgumentException and the stored controller stays in
        /// place.
        /// </summary>
        public ParameterController addParameterController(string a_Name, ParameterController a_ParameterController)
        {
            if (m_ParameterControllerList.ContainsKey(a_Name))
                throw new ArgumentException("ParameterController already is added:" + a_Name, nameof(a_Name));

            m_ParameterControllerList[a_Name] = a_ParameterController;

            return a_ParameterController;
        }

        /// <summary>
        /// networkBase is used only when the controller is created; later calls return the stored
        /// controller whatever they pass.
        /// </summary>
        public ParameterController getMainValueController(INetworkBase networkBase)
        {
            if (!m_ParameterControllerList.TryGetValue(m_MainValueParameterControllerName, out ParameterController tmp))
            {
                tmp = new ParameterController(networkBase);
                // A controller stored meanwhile by another thread wins, so all callers share one.
                tmp = m_ParameterControllerList.GetOrAdd(m_MainValueParameterControllerName, tmp);
                // Added to whichever controller GetOrAdd returned; VALUE_MESSAGE marks its
                // parameters as value traffic.
                tmp.Add(new Parameter("MessageTypes", (Int32)NetworkMessageType_t.VALUE_MESSAGE));
            }

            return tmp;
        }

        public ParameterController getMainNetworkController(INetworkBase networkBase)
        {
            if (!m_ParameterControllerList.TryGetValue(m_MainNetworkParameterControllerName, out ParameterController tmp))
            {
                tmp = new ParameterController(networkBase);
                tmp = m_ParameterControllerList.GetOrAdd(m_MainNetworkParameterControllerName, tmp);
                // CONNECTION_RESPONSE is the type NetworkServer.ParameterReceived routes to
                // per-client connection controllers.
                tmp.Add(new Parameter("MessageTypes", (Int32)NetworkMessageType_t.CONNECTION_RESPONSE));
            }

            return tmp;
        }

        public ParameterController getBridgeController(INetworkBase networkBase)
        {
            if (!m_ParameterControllerList.TryGetValue(m_BridgeParameterControllerName, out ParameterController tmp))
            {
                tmp = new ParameterController(networkBase);
                tmp = m_ParameterControllerList.GetOrAdd(m_BridgeParameterControllerName, tmp);
                // Gets the same message type as the main value controller.
                tmp.Add(new Parameter("MessageTypes", (Int32)NetworkMessageType_t.VALUE_MESSAGE));
            }

            return tmp;
        }

        /// <summary>
        /// Returns null for an unknown name instead of throwing.
        /// </summary>
        public ParameterController getParameterController(string a_Name)
        {
            if (!m_ParameterControllerList.TryGetValue(a_Name, out ParameterController parameterController))
            {
                return null;
            }
            

            return parameterController;
        }

        private ConcurrentDictionary<string, ParameterController> m_ParameterControllerList;

        /// <summary>
        /// These act as reserved keys: a controller added earlier under one of them is returned by
        /// the matching getter without a MessageTypes parameter being added.
        /// </summary>
        private const string m_MainValueParameterControllerName = "MainValueController";
        private const string m_MainNetworkParameterControllerName = "MainNetworkController";
        private const string m_BridgeParameterControllerName = "BridgeController";


    }
}
