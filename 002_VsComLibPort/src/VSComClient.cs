/*
 * Combines a NetworkClient, a ParameterControllerList and a VSParameterManager into one client
 * that connects to a bridge server on port 7558. It forwards the network client's events to the
 * parameter manager and to its own ConnectionEstablished and ConnectionDisconnected events.
 * StartConnect wires the event handlers, initializes the network client and connects. Disconnect
 * closes the connection and raises the disconnect notifications, then Reset replaces all three
 * objects so the instance can connect again. Log messages go to an optional logger delegate.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;

using VsComLibPort;

namespace VsComLibPort
{
    public sealed class VSComClient : IDisposable
    {
        public delegate void ConnectionEstablishedHandler(object sender, EventArgs e);
        public delegate void ConnectionDisconnectedHandler(object sender, EventArgs e);

        public event ConnectionEstablishedHandler ConnectionEstablished;
        public event ConnectionDisconnectedHandler ConnectionDisconnected;

        // Parameter manager class
        private VSParameterManager sink;

        // Network client object
        private NetworkClient vsNetworkClient;

        // ParameterControllerList object used by the NetworkClient
        private ParameterControllerList parameterControllerList;

        // Logger used internally for the library
        private readonly Action<Exception, String> logger;

        /// <summary>
        /// Used both as the local port given to Initialize and as the remote port passed to
        /// ConnectToServer.
        /// </summary>
        private const int BrigdeListenPort = 7558;

        /// <summary>
        /// The logger may be null, in which case LogInfo and LogError do nothing.
        /// </summary>
        public VSComClient(Action<Exception, String> logger)
        {
            this.logger = logger;
            LogInfo("VSComClient.ctor()");
            parameterControllerList = new ParameterControllerList();
            vsNetworkClient = new NetworkClient();
            // The manager shares the network client and list later used by StartConnect.
            sink = new VSParameterManager(vsNetworkClient, parameterControllerList, logger);
            this.logger = logger;
        }

        //  ip: IP address of the host you wish to connect with.
        //  returns: True if connection succeeded, elsewise false
        public Boolean StartConnect(String ip)
        {
            Boolean connected = false;
            try
            {
                LogInfo("{0}.{1}({2})", "VSComClient", "StartConnect", ip);

                // Handlers are removed before they are attached, so repeating StartConnect on the
                // same network client runs each handler once.
                vsNetworkClient.BridgeVS2ParameterChanged -= vsNetworkClient_BridgeVS2ParameterChanged;
                vsNetworkClient.BridgeReady -= vsNetworkClient_BridgeReady;
                vsNetworkClient.CommErrorException -= vsNetworkClient_CommErrorException;
                vsNetworkClient.BridgeVS2ParameterChanged += vsNetworkClient_BridgeVS2ParameterChanged;
                vsNetworkClient.BridgeReady += vsNetworkClient_BridgeReady;
                vsNetworkClient.CommErrorException += vsNetworkClient_CommErrorException;

                // Dns.GetHostEntry and Initialize failures are caught below along with connect
                // errors.
                vsNetworkClient.Initialize(
                    Dns.GetHostEntry("localhost").HostName,
                    BrigdeListenPort,
                    NetworkClientTypes.BRIDGE_CLIENT_TYPE,
                    parameterControllerList, 
                    logger);
                // Connects to the given address on the same port number that was passed to
                // Initialize.
                connected = vsNetworkClient.ConnectToServer(ip, BrigdeListenPort);

                if (connected)
                {
                    LogInfo("VSComClient.StartConnect Success", ip);
                }
                else
                {
                    LogInfo("VSComClient.StartConnect Fail", ip);
                }
            }
            catch (Exception ex)
            {
                // Any exception raises ConnectionDisconnected with null event args and makes the
                // method return false.
                this.LogError(ex, "VSComClient.StartConnect Exception", ip);

                if (this.ConnectionDisconnected != null)
                    this.ConnectionDisconnected(this, null);
            }
            return connected;
        }

        // Calling this function also calls Reset(). Some of the functionality is manually copied.
        public void Disconnect()
        {
            LogInfo("VSComClient.Disconnect");
            try
            {
                // After an earlier Disconnect this is the fresh client built by Reset.
                if (vsNetworkClient != null)
                    vsNetworkClient.CloseConnection();
            }
            catch (Exception ex)
            {
                LogError(ex, "Failed to disconnect vscom, due to being a SimPad?");
            }

            // Nulling the field makes the Reset call below skip Dispose on the client that was
            // just closed.
            vsNetworkClient = null;
            
            // The manager is told first, then subscribers, then the objects are rebuilt.
            if (this.sink != null)
                this.sink.disconnectedOut();

            if (ConnectionDisconnected != null)
                ConnectionDisconnected(this, null);
            
            // The handlers attached by StartConnect stay on the discarded client; the new one has
            // none until StartConnect runs again.
            Reset();
        }

        // This function resets the VSComClient, initializing all objects. It re-initializes the object so it can be re-used.
        public void Reset()
        {
            // Called on its own, Reset disposes the current client instead of calling
            // CloseConnection, and raises no event.
            if (this.vsNetworkClient != null)
                vsNetworkClient.Dispose();

            if (this.sink != null)
                this.sink.DisconnectEvents();

            // Callers still holding the old ParameterManager keep a detached instance and should
            // read the property again after Reset.
            this.vsNetworkClient = new NetworkClient();
            this.parameterControllerList = new ParameterControllerList();
            this.sink = new VSParameterManager(vsNetworkClient, parameterControllerList, logger);
        }

        /// <summary>
        /// Returns the current manager, which Reset replaces.
        /// </summary>
        public VSParameterManager ParameterManager { get => sink; }

        #region Helpers //

        /// <summary>
        /// The manager is updated before subscribers hear of the connection.
        /// </summary>
        private void vsNetworkClient_BridgeReady(object sender, EventArgs e)
        {
            sink.connectionEstablishedOut();

            if (ConnectionEstablished != null)
                ConnectionEstablished(this, null);
        }

        private void vsNetworkClient_BridgeVS2ParameterChanged(object sender, NewBridgeParameterEventArgs e)
        {
            sink.parameterChangedOutStr(e.name, e.value);
        }

        /// <summary>
        /// Logged as info only; no event is raised.
        /// </summary>
        private void vsNetworkClient_CommErrorException(object sender, CommErrorParameterEventArgs e)
        {
            LogInfo("VSComClient Exception from interface. {0}. Msg: {1}", e.header, e.message);
        }

        /// <summary>
        /// Formats with string.Format, so LogInfo("{0}.{1}({2})", "VSComClient", "StartConnect",
        /// "host") logs "VSComClient.StartConnect(host)"; a placeholder with no matching argument
        /// throws FormatException.
        /// </summary>
        private void LogInfo(String txt, params object[] formatArgs)
        {
            if (logger != null)
                logger(null, string.Format(txt, formatArgs));
        }

        /// <summary>
        /// Passes the exception through to the logger, while LogInfo passes null in its place.
        /// </summary>
        private void LogError(Exception ex, String txt, params object[] formatArgs)
        {
            if (logger != null)
                logger(ex, string.Format(txt, formatArgs) ?? "");
        }

        #endregion

        /// <summary>
        /// Equivalent to Disconnect, so it raises ConnectionDisconnected and leaves fresh objects
        /// behind.
        /// </summary>
        public void Dispose()
        {
            this.Disconnect();
        }
    }
}
