// Stand-in for the simulator client library NetClientLib: the client manager's profile settings,
// read from the "Profile" list of the stand-in parameter server (ServerVariables.tsv), and the
// simulator's session log, which logs every event and comment sent to it.
using System;
using System.Collections.Generic;
using NetParamLibCS;

namespace NetClientLib
{
    public sealed class NetClientManager
    {
        private static readonly NetClientManager instance = new NetClientManager();

        public static NetClientManager sGet() => instance;

        /// <summary>
        /// Throws KeyNotFoundException for a setting the profile does not hold. The stand-in keeps one
        /// profile, so location is not used.
        /// </summary>
        public int easyGetInt(string key, string location) => Convert.ToInt32(Setting(key));

        public double easyGetDouble(string key, string location) => Convert.ToDouble(Setting(key));

        /// <summary>The connection to the simulator; the stand-in server runs in this process.</summary>
        public INetClient Connect() => new ServerConnection();

        private sealed class ServerConnection : INetClient
        {
        }

        /// <summary>Raised for each event the simulator logs: every event sent to it is logged.</summary>
        public event Action<NetRpcLib.EventValue> EventLogged;

        /// <summary>Raised for each comment the simulator logs.</summary>
        public event Action<string> CommentLogged;

        public void eventOccurred(NetRpcLib.EventValue value) => EventLogged?.Invoke(value);

        /// <summary>A checkable event is logged like any other; the key names its check box.</summary>
        public void eventChecked(int key, NetRpcLib.EventValue value) => eventOccurred(value);

        public void drugEventOccurred(NetRpcLib.UnifiedDrugAdministration drug) => eventOccurred(new NetRpcLib.EventValue { eventId = drug.drugEvent });

        public void drugEventChecked(int key, NetRpcLib.UnifiedDrugAdministration drug) => drugEventOccurred(drug);

        public void commentOccurred(string comment) => CommentLogged?.Invoke(comment);

        private static object Setting(string key)
        {
            var variable = ParameterServer.Instance.Find(ParameterServer.ProfileList, key) ?? throw new KeyNotFoundException($"No profile setting {key}");
            return variable.Value;
        }
    }

    /// <summary>A connection to the simulator, handed on to the panes.</summary>
    public interface INetClient
    {
    }
}
