/*
 * Keeps the parameters of one scope by name, and turns each parameter's ValueChanged into an entry
 * in a shared changed list followed by a ValuesChanged event. Add and ReceivedParameter share the
 * same rule. A known name must keep its type and has the new contents copied into the existing
 * object, so references and subscriptions stay valid. An unknown name is subscribed, stored and
 * reported as changed at once. Manual receivers delay the clearing of the changed list until each
 * of them has read it.
 */
using System;
using System.Collections.Concurrent;

namespace VsComLibPort
{
    public class ParameterController
    {
        private readonly INetworkBase m_networkObject;
        private ConcurrentDictionary<string, Parameter> m_ParameterList;
        private ConcurrentDictionary<string, Parameter> m_ChangedParameterList;
        /// <summary>
        /// Manual reads still owed before the changed list may be cleared. It is reset to the
        /// receiver count on every change.
        /// </summary>
        private int m_NumReadsLeft;
        private int m_NumManualReceivers;

        public event ValuesChangedHandler ValuesChanged;
        public delegate void ValuesChangedHandler(object sender, EventArgs e);
        private object m_Lock = new object();

        public ParameterController(INetworkBase networkObject)
        {
            m_networkObject = networkObject;
            m_ParameterList = new ConcurrentDictionary<string, Parameter>();
            m_ChangedParameterList = new ConcurrentDictionary<string, Parameter>();
            m_NumManualReceivers = 0;
            m_NumReadsLeft = 0;
        }

        public Parameter Add(Parameter a_Parameter)
        {
            Parameter l_Pref;
            if (m_ParameterList.TryGetValue(a_Parameter.Name, out l_Pref))
            {
                if (a_Parameter.getType() != l_Pref.getType())
                {
                    throw (new ArgumentException("Type mismatch when trying to add parameter with an already used name. Name=" + a_Parameter.Name));
                }
                // Returns the already-stored object, so callers must use the return value rather
                // than a_Parameter.
                l_Pref.Copy(a_Parameter);
                return l_Pref;
            }
            else
            {
                a_Parameter.ValueChanged += new Parameter.ValueChangedHandler(a_Parameter_ValueChanged);
                m_ParameterList[a_Parameter.Name] = a_Parameter;
                // A new parameter enters the changed list right away and raises ValuesChanged.
                a_Parameter.triggerValueChanged();
            }

            return a_Parameter;
        }

        private void a_Parameter_ValueChanged(object sender, EventArgs e)
        {
            ParameterChanged((Parameter)sender);
        }

        public ConcurrentDictionary<string, Parameter> GetChangedParameterListManual()
        {
            lock (m_Lock)
            {
                m_NumReadsLeft--;
            }
            // Hands out the live dictionary, not a copy.
            return GetChangedParameterList();
        }

        public ConcurrentDictionary<string, Parameter> GetChangedParameterList()
        {
            return m_ChangedParameterList;
        }

        public ConcurrentDictionary<string, Parameter> GetAllParameters()
        {
            return m_ParameterList;
        }

        public Parameter ReceivedParameter(Parameter parameter)
        {
            Parameter l_Pref;
            if (m_ParameterList.TryGetValue(parameter.Name, out l_Pref))
            {
                if (parameter.getType() != l_Pref.getType())
                {
                    throw (new ArgumentException("Type mismatch when trying to add parameter with an already used name. Name=" + parameter.Name));
                }
                l_Pref.Copy(parameter);
                return l_Pref;
            }
            else
            {
                parameter.ValueChanged += new Parameter.ValueChangedHandler(a_Parameter_ValueChanged);
                m_ParameterList[parameter.Name] = parameter;
                parameter.triggerValueChanged();
            }
            return parameter;
        }

        /// <summary>
        /// With no manual receivers, every change clears the list first, so it holds only the
        /// latest parameter. With two receivers, changes A then B leave {A, B}. After both
        /// receivers read, the next change C leaves {C}.
        /// </summary>
        private void ParameterChanged(Parameter a_Parameter)
        {
            lock(m_Lock)
            {
                if (m_NumReadsLeft <= 0)
                {
                    m_ChangedParameterList.Clear();
                }
                // TryAdd keeps the first entry stored under a name.
                m_ChangedParameterList.TryAdd(a_Parameter.Name, a_Parameter);
                m_NumReadsLeft = m_NumManualReceivers;
                // Handlers run while m_Lock is held, so another thread calling
                // GetChangedParameterListManual waits until they return.
                if (ValuesChanged != null) ValuesChanged(this, EventArgs.Empty);
            }
        }

        public void RegistrerManualreceiver()
        {
            m_NumManualReceivers++;
        }

        /// <summary>
        /// The count never goes below zero.
        /// </summary>
        public void UnregistrerManualReceiver()
        {
            if (m_NumManualReceivers > 0)
            {
                m_NumManualReceivers--;
            }
        }

        public INetworkBase NetworkObject
        {
            get
            {
                return m_networkObject;
            }
        }

        public Parameter getParameterReference(string name)
        {
            // Throws KeyNotFoundException for an unknown name.
            return m_ParameterList[name];
        }

        public bool testIfParameterExists(string name)
        {
            return m_ParameterList.ContainsKey(name);
        }
    }
}
