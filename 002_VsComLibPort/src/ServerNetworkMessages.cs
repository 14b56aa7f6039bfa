/*
 * Tracks which connection holds each of three roles on the server: master, bridge and debug. Each
 * role is a composite network parameter with ClientID (-1 when free) and HostName. Every
 * connection gets its own ParameterController with MessageTypes, ClientID and AllSendt. When a
 * client reports its ClientInformation, changedConnectionParameter picks the role slot from
 * ClientType. clientInformationUpdate then grants or refuses the slot through the connection's
 * NetworkObject callbacks and sends the updated ClientInformation back.
 */
using System;
using System.Collections.Generic;

namespace VsComLibPort
{
  public class ServerNetworkMessages
  {
    private Parameter m_connected;     
    private Parameter m_MasterClient;
    private Parameter m_BridgeClient;
    private Parameter m_DebugClient; 
    private ParameterController m_NetworkParameterController;
    private Dictionary<int, NetworkClientTypes> m_ClientType;
    private Dictionary<int, ParameterController> m_ParameterControllers;
    private Dictionary<int, int> m_Swapping;
    
    public ServerNetworkMessages(ParameterController networkParamController)
    {
      m_NetworkParameterController = networkParamController;
      m_ClientType = new Dictionary<int, NetworkClientTypes>();
      m_ParameterControllers = new Dictionary<int, ParameterController>();
      m_Swapping = new Dictionary<int, int>();

      // Adding parameters to parameter controller
      this.initializeNetworkParameters();
    }
    
    /// <summary>
    /// Each slot starts with ClientID -1 and an empty HostName, which clientInformationUpdate
    /// treats as free.
    /// </summary>
    private void initializeNetworkParameters()
    {
      m_connected = m_NetworkParameterController.Add(new Parameter("ClientConnected", false));          
      m_MasterClient = m_NetworkParameterController.Add(new Parameter(
                                                          "Masterclient",
                                                          new ListType()));
      
      m_MasterClient.setCompositeValue("ClientID", -1);
      m_MasterClient.setCompositeValue("HostName", "");      
      m_MasterClient.commitCompositeValues();

      m_BridgeClient = m_NetworkParameterController.Add(new Parameter(
                                                              "BridgeClient",
                                                              new ListType()));
      m_BridgeClient.setCompositeValue("ClientID", -1);
      m_BridgeClient.setCompositeValue("HostName", "");
      m_BridgeClient.commitCompositeValues();

      m_DebugClient = m_NetworkParameterController.Add(new Parameter(
                                                         "DebugClient",
                                                         new ListType()));
      m_DebugClient.setCompositeValue("ClientID", -1);
      m_DebugClient.setCompositeValue("HostName", "");      
      m_DebugClient.commitCompositeValues();
    }

    /// <summary>
    /// Add a new ParameterController that is unique for the new client connection.
    /// </summary>
    /// <param name="a_ClientID"></param>
    /// <returns></returns>
    public ParameterController addNewConnectionParameterController(int a_ClientID, NetworkServer server)
    {
      // Dictionary.Add throws ArgumentException if the id already has a controller.
      ParameterController l_NewParameterController = new ParameterController(server);

      m_ParameterControllers.Add(a_ClientID, l_NewParameterController);

      l_NewParameterController.Add(new Parameter("MessageTypes", 0));
      l_NewParameterController.Add(new Parameter("ClientID", a_ClientID));
      l_NewParameterController.Add(new Parameter("AllSendt", false));

      // Catch change events for "ClientInformation", after initial setup.
      l_NewParameterController.ValuesChanged += new ParameterController.ValuesChangedHandler(parameterController_ValuesChanged);

      return l_NewParameterController;
    }

    private void parameterController_ValuesChanged(object sender, System.EventArgs e)
    {
      
    }

    public void changedConnectionParameter(ParameterController parameterController, Parameter parameter)
    {
      // Only ClientInformation changes stamped with a real client id are handled. Those stamped -1
      // or 0 are ignored.
      if(
          (parameter.LastModifier != -1) &&
          (parameter.LastModifier != 0) &&
          String.Compare(parameter.Name, "ClientInformation") == 0)
      {
        parameter.getCompositeValue("ClientType");
        // An unknown client type matches no case and changes no slot, but pending composite
        // changes are still committed below.
        switch ((NetworkClientTypes)parameter.getCompositeValue("ClientType"))
        {
          case NetworkClientTypes.MASTER_CLIENT_TYPE:
            clientInformationUpdate(parameterController, parameter, m_MasterClient, NetworkClientTypes.MASTER_CLIENT_TYPE);
            break;

          case NetworkClientTypes.BRIDGE_CLIENT_TYPE:
            clientInformationUpdate(parameterController, parameter, m_BridgeClient, NetworkClientTypes.BRIDGE_CLIENT_TYPE);
            break;

          case NetworkClientTypes.DEBUG_CLIENT_TYPE:
            clientInformationUpdate(parameterController, parameter, m_DebugClient, NetworkClientTypes.DEBUG_CLIENT_TYPE);
            break;
        }

        if (parameter.CompositeHasChanged)
        {
          parameter.commitCompositeValues();
        }
      }
    }

    /// <summary>
    /// Returns without any effect when the reported HostName is empty. l_TellClient decides whether
    /// the slot is committed and the client's ClientInformation is sent back to that client as a
    /// network message.
    /// </summary>
    public void clientInformationUpdate(ParameterController parameterController, Parameter parameter, Parameter client, NetworkClientTypes clientType)
    {
      bool l_TellClient = true;

      if (!parameter.getCompositeValue("HostName").ToString().Equals(""))
      {
        int l_ClientID = (int)parameterController.getParameterReference("ClientID").getValue();
        // A free slot is claimed. For example, client 3 from host "a" sets the master slot to {3,
        // "a"} and is accepted.
        if (-1 == (int)client.getCompositeValue("ClientID"))
        {
          m_ClientType[l_ClientID] = clientType;
          client.setCompositeValue("ClientID", l_ClientID);
          client.setCompositeValue("HostName", parameter.getCompositeValue("HostName"));
          ClientAccepted(parameterController, parameter, client, l_ClientID);
        }
        else
        {
          if ((int)client.getCompositeValue("ClientID") == l_ClientID)
          {
            // The same client reporting a new host name keeps the slot and is accepted again.
            if ((string)client.getCompositeValue("HostName") != (string)parameter.getCompositeValue("HostName"))
            {
              client.setCompositeValue("HostName", parameter.getCompositeValue("HostName"));
              ClientAccepted(parameterController, parameter, client, l_ClientID);
            }
            else
            {
              // Nothing is sent back. A client that still shows RoleAccepted false is accepted
              // again, and changedConnectionParameter commits that change.
              l_TellClient = false;
              if (!(bool)parameter.getCompositeValue("RoleAccepted"))
              {
                ClientAccepted(parameterController, parameter, client, l_ClientID);
              }
            }
          }
          else
          {
            //We are out of sync, do we have the necessary client ID's lined up?
            if ((string)client.getCompositeValue("HostName") == (string)parameter.getCompositeValue("HostName"))
            {
              int l_OldId = (int)client.getCompositeValue("ClientID");
              if (l_OldId != l_ClientID)
              {
                // Remember this swap to respond to all parameters connected with the connection
                m_Swapping[l_OldId] = l_ClientID;

                // Send DenyClient
                parameterController.NetworkObject.OnDenyClient(l_OldId);
                ClientAccepted(parameterController, parameter, client, l_ClientID);
              }
              else
              {
                l_TellClient = false;
              }
            }
            else
            {
              // Clients are not matched, Send DenyClient.
              parameter.setCompositeValue("RoleAccepted", false);
              parameterController.NetworkObject.OnDenyClient(l_ClientID);
            }
          }
        }

        if (l_TellClient)
        {
          client.commitCompositeValues();
          parameterController.NetworkObject.DistributeParameter(parameter, NetworkMessageType_t.NETWORK_MESSAGE, l_ClientID);
        }
      }
    }

    /// <summary>
    /// Marks the role accepted, sets ClientConnected, notifies the network object and empties the
    /// swap table.
    /// </summary>
    private void ClientAccepted(ParameterController paramController, Parameter parameter, Parameter client, int clientId)
    {
      parameter.setCompositeValue("RoleAccepted", true);
      m_connected.setValue(true, false);
      paramController.NetworkObject.OnAcceptClient(clientId);
      m_Swapping.Clear();
    }

    /// <summary>
    /// Throws KeyNotFoundException if the id has no controller.
    /// </summary>
    public void setAllSendt(int clientId)
    {
      // We have revieved all parameters, time to trigger the messageSendt flag
      m_ParameterControllers[clientId].getParameterReference("AllSendt").setValue(true, true);
    }

    /// <summary>
    /// Copies the controller and client type to the new id and leaves the old entries in place. It
    /// throws KeyNotFoundException if oldId has a controller but no recorded type.
    /// </summary>
    private void swapClientId(int oldId, int newId)
    {
      ParameterController tmp;
      if (m_ParameterControllers.TryGetValue(oldId, out tmp))
      {
        m_ParameterControllers[newId] = tmp;

        NetworkClientTypes l_ClientType = m_ClientType[oldId];
        m_ClientType[newId] = l_ClientType;          

        // Notify all connected parameters.
        tmp.NetworkObject.OnClientSwapId(oldId, newId);
      }
    }
    /// <summary>
    /// Throws KeyNotFoundException for an unknown id.
    /// </summary>
    public ParameterController getParameterController(int clientID)
    {
      return m_ParameterControllers[clientID];
    }
  }
}
