/*
 * Connects one client to the parameter server and keeps two ParameterControllers in step with it:
 * one for network (handshake) parameters and one for values. Initialize picks the controllers by
 * client type, registers the network parameters and subscribes HandleChanges to both controllers.
 * ConnectToServer opens the socket and starts a background thread that feeds received frames into
 * ParameterReceived. The handshake follows the ClientID parameter. When the server assigns an id,
 * all network parameters are sent. When AllSendt turns true, all value parameters are sent,
 * ConnectedToServer becomes true and the ConnectedToServer event fires. After that, local changes
 * go to the server as they happen.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Google.ProtocolBuffers;

namespace VsComLibPort
{
    public class NetworkClient : NetworkBase
    {
        public delegate void ConnectedToServerHandler(object sender, EventArgs e);
        public event ConnectedToServerHandler ConnectedToServer;

        TcpClient client;
        ParameterControllerList m_ParameterControllerList;
        private NetworkClientTypes m_MyClientType;
        private ParameterController m_MainParameterController;
        private ParameterController m_NetworkParameterController;
        private Parameter m_MyclientID;
        private Parameter m_ConnectedToServer;
        private Parameter m_ClientInformation;
        private Action<Exception, string> m_logger;
        private string m_HostName;

        /// <summary>
        /// A bridge client takes its values from the bridge controller. Every other client type
        /// uses the main value controller, and all client types share the main network controller.
        /// </summary>
        public bool Initialize(string a_HostName, int a_Port, NetworkClientTypes a_ClientType, ParameterControllerList a_ParameterControllerList, Action<Exception, string> logger)
        {
            m_HostName = a_HostName;
            m_logger = logger;

            m_MyClientType = a_ClientType;
            if (a_ClientType == NetworkClientTypes.BRIDGE_CLIENT_TYPE)
            {
                return InitializeSpecifics(a_Port, a_ParameterControllerList.getBridgeController(this), a_ParameterControllerList.getMainNetworkController(this));
            }
            else
            {
                return InitializeSpecifics(a_Port, a_ParameterControllerList.getMainValueController(this), a_ParameterControllerList.getMainNetworkController(this));
            }
        }

        /// <summary>
        /// The MessageTypes parameter in each controller holds the message type used for every
        /// frame sent from that controller: 1 for values and 0 for network parameters. Because Add
        /// on an existing name copies into the existing parameter, calling this again reuses the
        /// same Parameter objects.
        /// </summary>
        private bool InitializeSpecifics(int a_Port, ParameterController a_MainValueParameterController, ParameterController a_MainNetworkParameterController)
        {
            m_MainParameterController = a_MainValueParameterController;
            m_MainParameterController.Add(new Parameter("MessageTypes", 1));

            m_NetworkParameterController = a_MainNetworkParameterController;
            m_NetworkParameterController.Add(new Parameter("MessageTypes", 0)); 
            
            InitializeNetworkParameters(a_Port);

            // Removed first, so initializing again does not send each change twice.
            a_MainNetworkParameterController.ValuesChanged -= HandleChanges;
            a_MainValueParameterController.ValuesChanged -= HandleChanges;
            a_MainNetworkParameterController.ValuesChanged += new ParameterController.ValuesChangedHandler(HandleChanges);
            a_MainValueParameterController.ValuesChanged += new ParameterController.ValuesChangedHandler(HandleChanges);

            return true;
        }

        private void InitializeNetworkParameters(int port)
        {
            // ClientID stays -1 until the server assigns an id, and ClientIdChanged ignores -1.
            m_MyclientID = m_NetworkParameterController.Add(new Parameter("ClientID", -1));
            m_ConnectedToServer = m_NetworkParameterController.Add(new Parameter("ConnectedToServer", false));
            m_ClientInformation = m_NetworkParameterController.Add(new Parameter("ClientInformation", new ListType()));

            // The server reads ClientType, HostName and RoleAccepted from this composite to decide
            // whether this client gets a role.
            m_ClientInformation.setCompositeValue("ClientType", m_MyClientType);      
            m_ClientInformation.setCompositeValue("HostName", m_HostName);
            m_ClientInformation.setCompositeValue("Port", port);            
            m_ClientInformation.setCompositeValue("RoleAccepted", false);            
            m_ClientInformation.commitCompositeValues();
        }

        /// <summary>
        /// Runs on the receive thread. Any exception, including the type checks in
        /// CheckForMonitoredValueChanges, is logged here so the receive loop keeps running.
        /// </summary>
        protected override void ParameterReceived(Parameter parameter, NetworkMessageType_t messageType, int clientID)
        {
          try
          {
            if (messageType == NetworkMessageType_t.NETWORK_MESSAGE)
            {
              // distribute network message to the network parameters. We trust that this is a proper message
              m_NetworkParameterController.ReceivedParameter(parameter);
            }
            else if (messageType == NetworkMessageType_t.VALUE_MESSAGE) // no valuemessages to self
            {
              // Value messages are dropped while the socket is missing or disconnected.
              if (client != null)
              {
                if (client.Connected == true)
                {
                  //Update the value
                  m_MainParameterController.ReceivedParameter(parameter);
                  //And check for special changes in the parameter
                  CheckForMonitoredValueChanges(parameter);
                }
              }
            }
          }
          catch (Exception ex)
          {
            m_logger?.Invoke(ex, "Exception in NetworkClient.ParameterReceived");
          }
        }

        /// <summary>
        /// Turns specific received parameters into NetworkClient events. In both bridge lists, only
        /// entries whose value is a string are forwarded, one event per entry.
        /// </summary>
        protected void CheckForMonitoredValueChanges(Parameter a_Parameter)
        {
            if (a_Parameter.Name == "BridgeParameterFromManikin")
            {
                if (a_Parameter.getType() != ParameterType_t.LISTVALUE_TYPE)
                    throw (new Exception("BridgeParameterFromManikin is not composite type"));

                ListType l_BridgePars = (ListType)a_Parameter.getValue();
                foreach (KeyValuePair<string, object> l_Item in l_BridgePars)
                {
                    if (System.Type.GetTypeCode(l_Item.Value.GetType()) == TypeCode.String && BridgeParameterChanged != null)
                        BridgeParameterChanged(this, new NewBridgeParameterEventArgs(l_Item.Key, (string)l_Item.Value));
                }
            }

            if (a_Parameter.Name == "BridgeVS2ParameterFromManikin")
            {
                if (a_Parameter.getType() != ParameterType_t.LISTVALUE_TYPE)
                    throw (new Exception("BridgeVS2ParameterFromManikin is not composite type"));

                ListType l_BridgePars = (ListType)a_Parameter.getValue();
                foreach (KeyValuePair<string, object> l_Item in l_BridgePars)
                {
                    if (System.Type.GetTypeCode(l_Item.Value.GetType()) == TypeCode.String && BridgeVS2ParameterChanged != null)
                        BridgeVS2ParameterChanged(this, new NewBridgeParameterEventArgs(l_Item.Key, (string)l_Item.Value));
                }

                // Raised after every BridgeVS2ParameterFromManikin update, including ones that had
                // string entries.
                BridgeVS2ParameterEmptyHandler handler = BridgeVS2ParameterEmpty;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }

            // EventBridgeReady is acted on only after the handshake has finished. If
            // SupportedFeatures has not arrived yet, subscribers receive an empty feature string.
            if (a_Parameter.Name == "EventBridgeReady" && (bool)m_ConnectedToServer.getValue())
            {
                if (BridgeReady != null)
                    BridgeReady(this, EventArgs.Empty);

                if (!SupportedFeaturesHasBeenReported && BridgeFeaturesChanged != null)
                    BridgeFeaturesChanged(this, "");
            }

            if (a_Parameter.Name == "SupportedFeatures")
            {
                // The cast requires SupportedFeatures to hold a string value.
                if (BridgeFeaturesChanged != null)
                    BridgeFeaturesChanged(this, (string)a_Parameter.getValue());

                SupportedFeaturesHasBeenReported = true;
            }
        }

        /// <summary>
        /// Subscribed to both controllers' ValuesChanged, so sender tells which controller changed.
        /// With no manual receivers registered, the changed list holds only the parameter that
        /// raised the event.
        /// </summary>
        public void HandleChanges(object sender, EventArgs e)
        {
            ParameterController parameterController = (ParameterController)sender;

            NetworkMessageType_t messageType = (NetworkMessageType_t)parameterController.getParameterReference("MessageTypes").getValue();

            ConcurrentDictionary<string, Parameter> changedList = parameterController.GetChangedParameterList();

            if ((bool)m_ConnectedToServer.getValue() == true)
            {
                foreach (Parameter p in changedList.Values)
                {
                    // A LastModifier of -1 is stamped with this client's id, so the change counts
                    // as local and is sent.
                    if (p.LastModifier == -1)
                        p.LastModifier = (int)m_MyclientID.getValue();

                    // Changes stamped with another client's id are not sent back. Only network
                    // parameters among them are checked for handshake steps.
                    if ((int)m_MyclientID.getValue() == p.LastModifier)
                    {
                        SendToServer(p, messageType);
                    }
                    else
                    {
                        if (messageType == NetworkMessageType_t.NETWORK_MESSAGE)
                        {
                            HandleNetworkMessage(p);
                        }
                    }
                }
            }
            else if (messageType == NetworkMessageType_t.NETWORK_MESSAGE)
            {
                // Before the handshake completes, only network parameters with LastModifier 0
                // drive HandleNetworkMessage, and nothing is sent.
                foreach (Parameter p in changedList.Values)
                {
                    if (p.LastModifier == 0)
                    {
                        HandleNetworkMessage(p);
                    }
                }
            }
        }

        private void HandleNetworkMessage(Parameter parameter)
        {
            // AllSendt true means the server has finished sending, so this client's values are
            // sent next. Only after that are the flag and the event set.
            if (parameter.Name == "AllSendt")
            {
                if ((bool)parameter.getValue() == true)
                {
                    SendAllParameters(m_MainParameterController);

                    m_ConnectedToServer.setValue(true, false);
                    ConnectedToServerHandler handler = ConnectedToServer;
                    if (handler != null)
                    {
                        handler(this, EventArgs.Empty);
                    }
                }
            }
            else if (parameter.Name == "ClientID")
            {
                ClientIdChanged((int)parameter.getValue());
            }
        }

        /// <summary>
        /// A real id (anything but -1) triggers sending all network parameters, including
        /// ClientInformation.
        /// </summary>
        private void ClientIdChanged(int id)
        {
            if (id != -1)
            {
                SendAllParameters(m_NetworkParameterController);
            }
        }

        /// <summary>
        /// Every frame is written first and the stream is flushed once at the end. Parameters with
        /// LastModifier 0 are skipped. Those with -1 are stamped with this client's id before the
        /// check, so they are sent.
        /// </summary>
        private void SendAllParameters(ParameterController parameterController)
        {
            ConcurrentDictionary<string, Parameter> allParameters = parameterController.GetAllParameters();
            NetworkMessageType_t messageType = (NetworkMessageType_t)parameterController.getParameterReference("MessageTypes").getValue();
            NetworkStream clientStream = client.GetStream();
            foreach (Parameter p in allParameters.Values)
            {
                if (p.LastModifier == -1)
                    p.LastModifier = (int)m_MyclientID.getValue();

                if (p.LastModifier != 0)
                {
                    SerializeWriteToStream(clientStream, p, messageType);
                }
            }
            clientStream.Flush();
        }

        public void On_MyClientIdChanged()
        {

        }

        private bool SupportedFeaturesHasBeenReported = false;

        /// <summary>
        /// Accepts only a literal IP address. When the text does not parse, the new TcpClient is
        /// closed and false is returned.
        /// </summary>
        public bool ConnectToServer(string ip_addr, int port)
        {
            client = new TcpClient();

            IPAddress address;
            if (!IPAddress.TryParse(ip_addr, out address))
            {
                client.Close();
                return false;
            }

            IPEndPoint ipEndPoint = new IPEndPoint(address, port);
            client.ReceiveTimeout = 3000;   // ConnectToServer will timeout after 3s
            client.Connect(ipEndPoint);
            client.ReceiveTimeout = 0;      // HandleReceiveComm is supposed to run blocking forever

            // Keep-alive probing is enabled on the socket and then tuned with SetKeepAliveValues.
            client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
            SetKeepAliveValues(client.Client, true, 2000, 700);
            if (client.Connected)
            {
                // Background, so the receive thread does not keep the process alive.
                Thread clientReceiveThread = new Thread(new ParameterizedThreadStart(HandleReceiveComm));
                clientReceiveThread.IsBackground = true;
                clientReceiveThread.Name = "VsComReceive1";
                // Id 0 is passed, so every frame from the server reaches ParameterReceived with
                // clientID 0.
                ClientData clientData = new ClientData(0, client, this);
                clientReceiveThread.Start(clientData);
                return true;
            }

            return false;
        }

        public void CloseConnection()
        {
            client.Close();
        }

        public void SetParameterControllerList(ParameterControllerList list)
        {
            m_ParameterControllerList = list;
        }

        public void SendToServer(Parameter parameter, NetworkMessageType_t messageType)
        {
            SendParameter(client, parameter, messageType);
        }

        /// <summary>
        /// A client has only the server to send to, so clientId is ignored.
        /// </summary>
        public override void DistributeParameter(Parameter parameter, NetworkMessageType_t messageType, int clientId = -1)
        {
            SendParameter(client, parameter, messageType);
        }

        public event BridgeParameterChangedHandler BridgeParameterChanged;
        public delegate void BridgeParameterChangedHandler(object sender, NewBridgeParameterEventArgs e);

        public event BridgeVS2ParameterChangedHandler BridgeVS2ParameterChanged;
        public delegate void BridgeVS2ParameterChangedHandler(object sender, NewBridgeParameterEventArgs e);

        public event BridgeVS2ParameterEmptyHandler BridgeVS2ParameterEmpty;
        public delegate void BridgeVS2ParameterEmptyHandler(object sender, EventArgs e);

        public event BridgeReadyHandler BridgeReady;
        public delegate void BridgeReadyHandler(object sender, EventArgs e);

        public event BridgeFeaturesChangedHandler BridgeFeaturesChanged;
        public delegate void BridgeFeaturesChangedHandler(object sender, string value);

        #region Server side unused methods - needed by interface.
        /// <summary>
        /// Server-side callbacks. A client instance throws NotSupportedException if any of them is
        /// called.
        /// </summary>
        public override void OnAcceptClient(int clientId)
        {
            throw new NotSupportedException();
        }

        public override void OnDenyClient(int clientId)
        {
            throw new NotSupportedException();
        }

        public override void OnClientSwapId(int oldId, int newId)
        {
            throw new NotSupportedException();
        }
        #endregion

        /// <summary>
        /// The _disposed flag makes repeated calls do nothing. The socket is closed only if it was
        /// created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (client != null && client.Client != null)
                {
                    client.Close();
                }

                _disposed = true;
            }
        }
    }
}
