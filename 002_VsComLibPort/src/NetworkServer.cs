/*
 * Runs a TCP server that accepts clients on a background thread. It gives each client the lowest
 * free id, a per-connection parameter controller and its own receive thread, and keeps them all in
 * a concurrent id-to-connection map. On accept it sends the connection controller's parameters,
 * and when OnAcceptClient is later called for that id it sends every value parameter. Change
 * notifications from the value controller or a connection controller are pushed to each connected
 * client except the one recorded as the parameter's last modifier. Incoming parameters are routed
 * by message type either to that client's connection controller or to the shared value controller.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;

namespace VsComLibPort
{
    public class NetworkServer : NetworkBase
    {
        public delegate void NewClientAccepted(object sender, EventArgs e);
        /// <summary>
        /// Raised from OnAcceptClient, before the value parameters are sent, and only for ids still
        /// present in the connection map.
        /// </summary>
        public event NewClientAccepted newClientAccepted;

        /// <summary>
        /// The listen thread starts once the controllers below are assigned, so a client accepted
        /// at once finds them.
        /// </summary>
        public NetworkServer(ParameterControllerList parameterControllerlist, string localIpAddr, int a_listenerPort = 7557)
        {
            // Keyed by client id; written by the listen thread and read by send methods and change
            // handlers running on other threads.
            activeConnectionList = new ConcurrentDictionary<int, Connection>();
            listenerPort = a_listenerPort;

            // A malformed address makes IPAddress.Parse throw here, before the listener or thread
            // exists.
            localListenerAddr = IPAddress.Parse(localIpAddr);
            tcpListener = new TcpListener(localListenerAddr, listenerPort);
            listenThread = new Thread(new ThreadStart(ListenForClients))
            {
                IsBackground = true,
                Name = "VsComListen"
            };

            // Gets or creates the shared value and connection controllers from the list, passing
            // this server as their network side.
            valueParamController  = parameterControllerlist.getMainValueController(this);
            networkParamController = parameterControllerlist.getMainNetworkController(this);

            // Used by the accept loop and ParameterReceived to create and look up each client's
            // own connection controller.
            serverNetworkMessages = new ServerNetworkMessages(networkParamController);

            _disposed = false;
            listenThread.Start();
        }

        /// <summary>
        /// Counts entries in the connection map; it does not check whether the sockets are still
        /// open.
        /// </summary>
        public int NumConnectedClients { get => activeConnectionList.Count; }

        public ParameterController ValueParamController { get => valueParamController; }

        public void SendParameterToAllClients(Parameter parameter, NetworkMessageType_t messageType)
        {
            // Keys is a snapshot taken once; each connection is then looked up again by id.
            foreach (int key in activeConnectionList.Keys)
            {
                Connection connection = activeConnectionList[key];
                // Unlike SendParameterToClient, this path sends the last-modifier field as it
                // stands.
                SendParameter(connection.TcpClient, parameter, messageType);
            }
        }

        public void SendParameterToClient(Parameter parameter, int clientId, NetworkMessageType_t messageType)
        {
            // -1 means the value was set locally; it is stamped FromBridge before sending, and the
            // stamp stays on the parameter object afterwards.
            if (parameter.LastModifier == -1)
                parameter.LastModifier = (int)ParameterOwner_t.FromBridge;

            // An id not in the map throws KeyNotFoundException.
            SendParameter(activeConnectionList[clientId].TcpClient, parameter, messageType);
        }

        protected override void Dispose(bool disposing)
        {
            // Calls after the first do nothing.
            if (!this._disposed)
            {
                // With disposing false only the flag is set; sockets are left alone.
                if (disposing)
                {
                    // Dispose managed resources. 
                    tcpListener.Server.Close();
                    foreach (Connection connection in activeConnectionList.Values)
                    {
                        connection.TcpClient.Close();
                    }
                }
                _disposed = true;
            }
        }


        // Data received from client is handled here
        protected override void ParameterReceived(Parameter a_Parameter, NetworkMessageType_t a_Message_type, int a_clientID)
        {
            // CONNECTION_RESPONSE goes to the sending client's own controller, VALUE_MESSAGE to
            // the controller shared by all clients; any other type is dropped.
            if (a_Message_type == NetworkMessageType_t.CONNECTION_RESPONSE)
            {
                serverNetworkMessages.getParameterController(a_clientID).ReceivedParameter(a_Parameter);
            }
            else if (a_Message_type == NetworkMessageType_t.VALUE_MESSAGE)
            {
                this.valueParamController.ReceivedParameter(a_Parameter);
            }
            return;
        }
        private void initParameters()
        {
        }

        /// <summary>
        /// Writes every parameter of the controller using the message type held in its MessageTypes
        /// parameter, then flushes the stream once.
        /// </summary>
        private void sendAllParameters(ParameterController parameterController, Connection connection)
        {
            ConcurrentDictionary<string, Parameter> parameterList = parameterController.GetAllParameters();
            // Each controller carries a MessageTypes parameter whose int value is cast back to the
            // enum; the main controllers get it in ParameterControllerList.
            NetworkMessageType_t messageType = (NetworkMessageType_t)parameterController.getParameterReference("MessageTypes").getValue();
            NetworkStream networkStream = connection.TcpClient.GetStream();
            foreach (Parameter parametertoSend in parameterList.Values)
            {
                if (parametertoSend.LastModifier == -1)
                    parametertoSend.LastModifier = (int)ParameterOwner_t.FromBridge;

                SerializeWriteToStream(networkStream, parametertoSend, messageType);
            }
            networkStream.Flush();
        }

        /// <summary>
        /// Returns the smallest id from 1 upward not in the map; with ids 1, 2 and 4 connected it
        /// returns 3. Id 0 and negatives are never handed out, so DistributeParameter's clientId
        /// &gt; 0 test separates real clients from its -1 default.
        /// </summary>
        private int findFreeClientId()
        {
            int id = 1;
            while (activeConnectionList.ContainsKey(id))
                ++id;
            return id;
        }

        private void ListenForClients()
        {
            try
            {
                // Start sits inside the try, so a bind failure is handled by the same
                // SocketException catch as accept errors.
                tcpListener.Start();

                while (true)
                {
                    // Blocks until a client connects; closing the listener makes this throw
                    // SocketException.
                    TcpClient tcpClient = tcpListener.AcceptTcpClient();
                    Thread receiveThread = new Thread(new ParameterizedThreadStart(HandleReceiveComm));
                    receiveThread.IsBackground = true;
                    receiveThread.Name = "VsComReceive2";
                    // Ids are chosen only on this thread, so two accepts cannot be given the same
                    // id.
                    int clientId = findFreeClientId();

                    ParameterController parameterControllerForNetwork = serverNetworkMessages.addNewConnectionParameterController(clientId, this);
                    Connection connection = new Connection(clientId, tcpClient, parameterControllerForNetwork);
                    ClientData clientData = new ClientData(clientId, tcpClient, this);

                    // Stored before the receive thread starts, so handling of the client's first
                    // message can find the connection.
                    activeConnectionList[clientId] = connection;

                    // Every connection controller sends its own changes through the same
                    // broadcaster.
                    parameterControllerForNetwork.ValuesChanged += SendUpdatedValuesToClients;
                    if (activeConnectionList.Count == 1)  //Only subscribe to valuesChanged events if there only are one client (elsewise sth. received from client1 will be sent to client2)
                        valueParamController.ValuesChanged += SendUpdatedValuesToClients;

                    // The receive thread runs before the initial send, so replies may arrive while
                    // parameters are still being written.
                    receiveThread.Start(clientData);

                    // Only connection parameters go out here; value parameters follow in
                    // OnAcceptClient.
                    sendAllParameters(serverNetworkMessages.getParameterController(clientId), connection);
                }

            }
            catch (SocketException error)
            {
                // An interrupted call (SocketError.Interrupted: 10004 on Windows, 4 on Linux) is what
                // closing the listener produces during Dispose; it ends the loop quietly, and any
                // other socket error is reported.
                if (error.SocketErrorCode != SocketError.Interrupted)
                    ReportCommError("Error accepting clients", error.Message);
            }
            finally
            {
                // Runs on every exit from the loop, normal or by exception.
                tcpListener.Stop();
            }
        }

        private void SendUpdatedValuesToClients(object sender, EventArgs e)
        {
            // The sender must be a ParameterController; any other sender throws
            // InvalidCastException.
            ParameterController parameterController = (ParameterController)sender;

            // Fetched once and reused for every connection.
            ConcurrentDictionary<string, Parameter> parameterList = parameterController.GetChangedParameterList();

            NetworkMessageType_t messageType = (NetworkMessageType_t)parameterController.getParameterReference("MessageTypes").getValue();
            foreach (Connection connection in activeConnectionList.Values)
            {
                int clientId = connection.ClientID;

                foreach (Parameter parametertoSend in parameterList.Values)
                {
                    if (parametertoSend.LastModifier == -1)
                        parametertoSend.LastModifier = (int)ParameterOwner_t.FromBridge;

                    // A change is not echoed to the client that made it: a parameter whose
                    // LastModifier is 2 goes to clients 1 and 3 but not 2.
                    if (clientId != parametertoSend.LastModifier)
                        SendParameterToClient(parametertoSend, clientId, messageType);
                }
            }
        }

        protected override void handleClientInformationChange(int clientId, Parameter parameter)
        {
            // An id not in the map throws KeyNotFoundException.
            serverNetworkMessages.changedConnectionParameter(activeConnectionList[clientId].ParamController, parameter);
        }

        public override void DistributeParameter(Parameter parameter, NetworkMessageType_t messageType, int clientId = -1)
        {
            // Only a single target is supported; 0 or the -1 default throws
            // NotImplementedException.
            if (clientId > 0)
                SendParameterToClient(parameter, clientId, messageType);
            else
                throw new NotImplementedException();

        }

        public override void OnAcceptClient(int clientId)
        {
            // An id no longer in the map is ignored: no event fires and nothing is sent.
            if (activeConnectionList.TryGetValue(clientId, out Connection connection))
            {
                newClientAccepted?.Invoke(this, EventArgs.Empty);

                sendAllParameters(valueParamController, connection);

                // Called only after the value parameters have been written.
                serverNetworkMessages.setAllSendt(clientId);
            }
        }

        public override void OnDenyClient(int clientId)
        {
            // Only the socket is closed; the entry stays in the map.
            if (activeConnectionList.TryGetValue(clientId, out Connection connection) && connection.Connected == true)
            {
                connection.TcpClient.Close();
            }
        }

        /// <summary>
        /// The connection moves from the old id to the new one; an existing entry at the new id is
        /// replaced.
        /// </summary>
        public override void OnClientSwapId(int oldId, int newId)
        {
            if (activeConnectionList.TryGetValue(oldId, out Connection connection))
            {
                // The connection's own id is updated first, so it matches the key it is stored
                // under next.
                connection.ClientID = newId;

                activeConnectionList[newId] = connection; //overwrites..
                // Removing the old key after writing the new one keeps the connection reachable
                // under at least one id throughout.
                activeConnectionList.TryRemove(oldId, out _);
            }
            else
            {
                // An unknown old id throws a plain Exception and the map is left unchanged.
                throw new Exception("OnClient swap ID: Old client id not found");
            }

            return;
        }

        private TcpListener tcpListener;
        private Thread listenThread;

        private int listenerPort;
        private IPAddress localListenerAddr;

        protected int numConnectedClients;
        protected ParameterController valueParamController;
        protected ParameterController networkParamController;

        protected ConcurrentDictionary<int, Connection> activeConnectionList;
    }
}
