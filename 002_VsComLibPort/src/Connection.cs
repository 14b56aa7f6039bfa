/*
 * Holds one connected client's id, TcpClient and ParameterController together with its
 * ConnectionStates value. A new connection starts in PRE_CONNECTION, and Connected reports true
 * only once the state has been set to CONNECTED. The state and the client id can be changed after
 * construction; the socket and the controller cannot.
 */
using System.Net.Sockets;

namespace VsComLibPort
{
  public class Connection
  {
    int m_id;
    TcpClient tcpClient;
    ParameterController parameterController;

    ConnectionStates connectionState;

    public Connection(int a_id, TcpClient a_client, ParameterController a_controller)
    {
      m_id = a_id;
      tcpClient = a_client;
      parameterController = a_controller;      
      connectionState = ConnectionStates.PRE_CONNECTION;
    }

    public bool Connected
    {
      get { return connectionState == ConnectionStates.CONNECTED; }
    }

    public ConnectionStates ConnectionState
    {
      get { return connectionState; }
      set { connectionState = value; }
    }

    public int ClientID
    {
      get { return m_id; }
      set { m_id = value; }
    }

    public TcpClient TcpClient
    {
      get { return tcpClient; }      
    }

    public ParameterController ParamController
    {
      get { return parameterController; }
    }
  }
}
