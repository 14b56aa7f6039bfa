/*
 * Keeps a local cache of VS parameter values keyed by the VSParameter enum, and raises
 * StatusChanged and ParameterChanged when the connection status or a cached value changes.
 * Incoming callbacks (the methods ending in Out) pass a name string to the string indexer, which
 * parses it to the enum and stores the value through the enum indexer. Outgoing writes and events
 * go through the bridge controller that parameterControllerList returns for vsClient, and they do
 * not touch the cache. Register sends the list of parameters to watch as one comma-separated
 * string.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace VsComLibPort
{
    /// <summary>
    /// Class managaging VS data (available or not) & exposing specific functions for the UI 
    /// </summary>
    public class VSParameterManager
    {
        /// <summary>
        /// Starts as Unknown, the enum's first member, so the first Connected or Disconnected
        /// always counts as a change.
        /// </summary>
        private VSConnectionStatus status;
        public VSConnectionStatus Status
        {
            get { return status; }
            set
            {
                // With this equality check, two calls to connectionEstablishedOut in a row raise
                // StatusChanged only once.
                if (status == value) return;

                status = value;
                if (StatusChanged != null)
                    StatusChanged(this, status);
            }
        }

        private readonly INetworkBase vsClient;
        private readonly ParameterControllerList parameterControllerList;

        private readonly Action<Exception,string> logger;

        /// <summary>
        /// The constructor fills this with every VSParameter member, including
        /// __StartOfDependentParameters, mapped to null, so Contains is true for each member until
        /// Remove is called.
        /// </summary>
        private readonly Dictionary<VSParameter,object> parameters;
 
        public event Action<object, VSConnectionStatus> StatusChanged;
        public event Action<object, VSParameter, object> ParameterChanged;

        public VSParameterManager(INetworkBase vsClient, ParameterControllerList parameterController, Action<Exception,string> logger)
        {
            this.logger = logger;
            this.vsClient = vsClient;
            this.parameterControllerList = parameterController;
            parameters = new Dictionary<VSParameter, object>();
            // All enum values are distinct, so Add never meets a duplicate key here.
            foreach (VSParameter par in Enum.GetValues(typeof(VSParameter)))
            {
                parameters.Add(par,null);
            }
        }

        private void LogInfo(string txt, params object[] formatArgs)
        {
            // The exception argument is always null; txt is formatted with formatArgs before the
            // logger sees it.
            if( logger != null) logger(null, string.Format(txt,formatArgs));
        }

        public bool Contains(VSParameter param)
        {
            return parameters.ContainsKey(param);
        }

        public void Remove(VSParameter param)
        {
            parameters.Remove(param);
        }
        public void SetOnServer(VSParameter parEnum, string val)
        {
            // The password value is kept out of the log, but it is still sent.
            if(VSParameter.BUConnectToPassword != parEnum)
                LogInfo("SetOnServer: {0} {1}",parEnum, val);
            SendBridgeVS2Parameter(parEnum.ToString(),val);
        }

        public void SetOnServer(VSParameter parEnum, bool val)
        {
            LogInfo("SetOnServer: {0} {1}",parEnum, val);
            // Booleans go out as the text "True" or "False".
            SendBridgeVS2Parameter(parEnum.ToString(), val ? "True" : "False");
        }

        public void SetOnServer(VSParameter parEnum, int val)
        {
            LogInfo("SetOnServer: {0} {1}",parEnum, val);
            SendBridgeVS2Parameter(parEnum.ToString(), val.ToString());
        }

        public void EmitEventToServer(VSParameter parEnum)
        {
            LogInfo("EmitEventToServer: {0}",parEnum);
            EmitBridgeVS2Event(parEnum.ToString());
        }

        /// <summary>
        /// Send a VS parameter to VS server (for example set the compression rate)
        /// </summary>
        private void SendBridgeVS2Parameter(string name, string value)
        {
            // The bridge controller and the parameter reference are looked up again on every call.
            Parameter param = parameterControllerList.getBridgeController(vsClient).getParameterReference("BridgeVS2ParameterToManikin");
            // Clearing first means only this one name and value pair is committed.
            param.clearCompositeValues();
            param.setCompositeValue(name, value);
            param.commitCompositeValues();
        }
        
        /// <summary>
        /// Send a VS2 event to VS server (for example trigger an Event Button)
        /// </summary>
        /// <param name="name">the name of the event</param>
        private void EmitBridgeVS2Event(string name)
        {
            Parameter paramVar = parameterControllerList.getBridgeController(vsClient).getParameterReference("BridgeVS2EventToManikin");
            paramVar.setValue(name, true);
        }

        public object this[VSParameter parEnum]
        {
            get
            {
                object par;
                // A missing key and a stored null both give null, so callers cannot tell them
                // apart.
                return parameters.TryGetValue(parEnum,out par) ? par : null;
            }

            set
            {
                // A removed key is added back. ParameterChanged fires on every set, even when the
                // value is unchanged.
                parameters[parEnum] = value;
                if(ParameterChanged != null)
                    ParameterChanged(this, parEnum, value);
            }
        }
        
        public object this[string parString]
        {
            get
            {
                VSParameter par;
                // Enum.TryParse also accepts numeric strings, so "2" maps to RunningMode, and an
                // undefined number such as "5000" parses without error.
                return Enum.TryParse(parString, out par) ? this[par] : null;
            }

            set
            {
                VSParameter par;
                if (!Enum.TryParse(parString, out par))
                {
                    LogInfo("Unable to parse parameter '{0}'", parString);
                    return;
                }
                this[par] = value;
            }
        }

        /// <summary>
        /// Register VS parameters to be tracked
        /// </summary>
        public void Register(VSParameter[] parameters)
        {
            StringBuilder sb = new StringBuilder();
            foreach (VSParameter par in parameters)
            {
                // Only members below 1000 are sent. For example {HR, BPSystolic, RR} gives
                // "HR,RR", and an empty array gives "".
                if((int)par < (int)VSParameter.__StartOfDependentParameters) sb.Append((sb.Length==0?"":",")).Append(par);
            }
            SetupVariableWatch(sb.ToString());
        }

        /// <summary>
        /// Configure VS to track Vs Paramters (and broadcast them)
        /// </summary>
        private void SetupVariableWatch(string variableWatches)
        {
            Parameter paramVarWatches = parameterControllerList.getBridgeController(vsClient).getParameterReference("BridgeVS2ParameterWatches");
            // The watch list is set to an empty string first and then to the new list, with false
            // both times.
            paramVarWatches.setValue("", false);
            paramVarWatches.setValue(variableWatches, false);
        }

        public void connectionEstablishedOut()
        {
            LogInfo("connectionEstablishedOut");
            Status = VSConnectionStatus.Connected;
        }

        public void disconnectedOut()
        {
            LogInfo("disconnectedOut()");
            Status = VSConnectionStatus.Disconnected;
        }

        public void parameterChangedOutBool(string p_a_paramName, bool p_a_newValue)
        {
            LogInfo("parameterChangedOutBool() : {0} - {1}", p_a_paramName,p_a_newValue);
            // The name goes through the string indexer, so a name that does not parse is logged
            // and the value is dropped.
            this[p_a_paramName] = p_a_newValue;
        }

        public void parameterChangedOutEvent(string p_a_paramName)
        {
            LogInfo("parameterChangedOutEvent() : {0}",p_a_paramName);
            // Event callbacks carry no value, so the cache stores the marker "Event"; a repeated
            // event still fires ParameterChanged.
            this[p_a_paramName] = "Event";
        }

        public void parameterChangedOutInt(string p_a_paramName, int p_a_newValue)
        {
            LogInfo("parameterChangedOutInt() : {0} - {1}", p_a_paramName, p_a_newValue);
            this[p_a_paramName] = p_a_newValue;
        }

        public void parameterChangedOutStr(string p_a_paramName, string p_a_newValue)
        {
            LogInfo("parameterChangedOutStr() : {0} - {1}", p_a_paramName, p_a_newValue);
            this[p_a_paramName] = p_a_newValue;
        }

        public string ToText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (var valuePair in parameters)
            {
                // Each line has the parameter name padded to 36 characters, left-aligned, then the
                // value in quotes; a null value prints as ''.
                sb.Append(String.Format("{0,-36} '{1}'\n",valuePair.Key,valuePair.Value));
            }
            return sb.ToString();
        }

        public void DisconnectEvents()
        {
            // Setting the events to null drops every subscriber at once.
            StatusChanged = null;
            ParameterChanged = null;
        }

    }

}
