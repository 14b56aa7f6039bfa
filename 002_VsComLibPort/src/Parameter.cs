/*
 * Holds one named value with an optional default, active and force flags and the id of its last
 * modifier, with writes guarded by a per-instance lock. The value's runtime type, looked up in a
 * static table, selects the protobuf extension used to serialize it into a BaseMessage, and
 * parsing reads whichever extension is present back into the members. setValue and
 * commitCompositeValues reset the last modifier to -1, Copy takes the source's modifier, and each
 * raises ValueChanged while the lock is held. List values are edited entry by entry and only
 * announced when commitCompositeValues runs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

using Google.ProtocolBuffers;
using Proto;

using Int32 = System.Int32; //Used to avoid ambiguity with Proto.Int32Message

namespace VsComLibPort
{
    //! 
    //! This class manages the parameters used internally in the comlib
    //! and provides APIs for inserting and extracting parameters
    //! also it serializes and deserializes parameters before and after sending on the network protocol
    //! 
    public class Parameter
    {
        public delegate void ValueChangedHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised while the lock is held, so handlers run on the changing thread and any other
        /// thread writing this parameter waits until they return.
        /// </summary>
        public event ValueChangedHandler ValueChanged;

        //Dictonary for finding the type of the value contained in a parameter
        private static Dictionary<Type, ParameterType_t> typeDict = new Dictionary<Type, ParameterType_t>()
        {
            { typeof(int),     ParameterType_t.INT32VALUE_TYPE },
            { typeof(string),  ParameterType_t.STRINGVALUE_TYPE },
            { typeof(bool),    ParameterType_t.BOOLVALUE_TYPE },
            { typeof(EventType), ParameterType_t.EVENT_TYPE},
            { typeof(ListType), ParameterType_t.LISTVALUE_TYPE },
            { typeof(double),  ParameterType_t.DOUBLEVALUE_TYPE },
            { typeof(object), ParameterType_t.UNKNOWN_TYPE}
        };

        /// <summary>
        /// Guards every write; getValue, isActive and the property getters read without it.
        /// </summary>
        private Object m_Lock = new Object();

        /// <summary>
        /// m_HasDefault is false exactly when the default is a bare object, which is the
        /// placeholder the typed constructors pass; a null default throws at GetType.
        /// </summary>
        private Parameter(string a_name, object a_value, object a_defaultValue)
        {
            m_Name = a_name;
            m_Value = a_value;
            m_DefaultValue = a_defaultValue;
            m_HasDefault = (m_DefaultValue.GetType() == typeof(object)) ? false : true;
            // -1 marks a value with no recorded sender; NetworkServer stamps such values before
            // sending them.
            m_LastModifier = -1;
            m_CompositeHasChanged = false;
            m_Active = true;
        }

        /// <summary>
        /// A bare object default means "no default" to the check above.
        /// </summary>
        private Parameter(string a_name, object a_value) : this(a_name,a_value,new object()) {}

        public Parameter(string a_name, ListType a_value) : this(a_name, (object)a_value) { }
        public Parameter(string a_name, int a_value) : this(a_name, (object)a_value) {}
        public Parameter(string a_name, string a_value) : this(a_name,(object)a_value) {}
        public Parameter(string a_name, double a_value) : this(a_name, (object)a_value) { }
        public Parameter(string a_name, bool a_value) : this(a_name, (object)a_value) {}
        /// <summary>
        /// A bare object value makes getType return UNKNOWN_TYPE, so serializing this parameter
        /// throws until a value is set or parsed.
        /// </summary>
        public Parameter() : this("", new object(), new object()) {}

        /// <summary>
        /// Copies fields one by one without taking the source's lock. The value is a shared
        /// reference, so a ListType value becomes the same map in both parameters. Force, HasActive
        /// and HasForce are not copied.
        /// </summary>
        public void Copy(Parameter copy)
        {
            lock (m_Lock)
            {
                this.m_Name = copy.m_Name;
                this.m_Value = copy.m_Value;
                this.m_DefaultValue = copy.m_DefaultValue;
                this.m_HasDefault = copy.m_HasDefault;
                this.m_LastModifier = copy.m_LastModifier;
                this.m_CompositeHasChanged = copy.m_CompositeHasChanged;
                this.m_Active = copy.m_Active;

                // Raised once, after all fields are assigned.
                triggerValueChanged();
            }
        }

        //sets the value for the parameter.
        public void setValue(object a_Value, bool a_Force = false)
        {
            lock (m_Lock)
            {
                m_Value = a_Value;
                m_Force = a_Force;
                m_LastModifier = -1;
                triggerValueChanged();
            }
        }

        public void setValue(object a_Value, object a_DefaultValue, bool a_Force = false)
        {
            lock (m_Lock)
            {
                m_Value = a_Value;
                m_DefaultValue = a_DefaultValue;
                m_LastModifier = -1;
                triggerValueChanged();
            }
        }



        /// <summary>
        /// Reads without the lock, so a concurrent writer may be mid-update.
        /// </summary>
        public object getValue()
        {
            return m_Value;
        }

        public bool isActive()
        {
            return m_Active;
        }

        public string Name { get { return m_Name; } }

        public int LastModifier
        {
            get { return m_LastModifier; }
            set
            {
                lock (m_Lock)
                {
                    m_LastModifier = value;
                }
            }
        }

        /// <summary>
        /// Writes the header fields, then one typed extension chosen by the value's type; the built
        /// bytes replace the array the caller passed by ref.
        /// </summary>
        public void serializeToByteArray(ref byte[] bytes)
        {
            lock (m_Lock)
            {
                //Create typed message
                BaseMessage.Builder baseMessage = BaseMessage.CreateBuilder();
                baseMessage.SetValueName(m_Name);
                baseMessage.SetLastModifier(m_LastModifier);
                baseMessage.SetActive(m_Active);
                baseMessage.SetForce(m_Force);

                // UNKNOWN_TYPE and any type missing from the table reach the default branch and
                // throw.
                ParameterType_t paramType = getType();
                switch (paramType)
                {
                    case ParameterType_t.STRINGVALUE_TYPE:
                        {
                            StringMessage.Builder stringMessage = StringMessage.CreateBuilder();
                            stringMessage.SetData((string)m_Value);
                            var smsg = stringMessage.Build();
                            baseMessage.SetExtension(StringMessage.StringMessageExt, smsg);
                            break;
                        }
                    case ParameterType_t.BOOLVALUE_TYPE:
                        {
                            Proto.BoolMessage.Builder boolMessage = Proto.BoolMessage.CreateBuilder();
                            boolMessage.SetData((bool)m_Value);
                            var bmsg = boolMessage.Build();
                            baseMessage.SetExtension(Proto.BoolMessage.BoolMessageExt, bmsg);
                            break;
                        }
                    case ParameterType_t.DOUBLEVALUE_TYPE:
                        {
                            Proto.DoubleMessage.Builder doubleMessage = Proto.DoubleMessage.CreateBuilder();
                            doubleMessage.SetData((double)m_Value);
                            var dmsg = doubleMessage.Build();
                            baseMessage.SetExtension(Proto.DoubleMessage.DoubleMessageExt, dmsg);
                            break;
                        }
                    case ParameterType_t.EVENT_TYPE:
                        {
                            Proto.EventMessage.Builder eventMessage = Proto.EventMessage.CreateBuilder();
                            // An event's value is an EventType, which holds no data; each message
                            // marks one occurrence.
                            eventMessage.SetData(true);
                            var emsg = eventMessage.Build();
                            baseMessage.SetExtension(Proto.EventMessage.EventMessageExt, emsg);
                            break;
                        }
                    case ParameterType_t.INT32VALUE_TYPE:
                        {
                            Proto.Int32Message.Builder int32Message = Proto.Int32Message.CreateBuilder();
                            int32Message.SetData((int)m_Value);
                            var imsg = int32Message.Build();
                            baseMessage.SetExtension(Int32Message.Int32MessageExt, imsg);
                            break;
                        }
                    case ParameterType_t.LISTVALUE_TYPE:
                        {
                            Proto.ListMessage.Builder listMessage = Proto.ListMessage.CreateBuilder();
                            // Each entry becomes a ValueData holding its key and one typed field.
                            // Entries whose value is not int, bool, double or string get a name
                            // only, and a null entry value throws at GetType.
                            foreach (KeyValuePair<String, Object> entry in (ListType)m_Value)
                            {
                                Proto.ValueData.Builder valueData = Proto.ValueData.CreateBuilder();
                                valueData.SetName(entry.Key);
                                TypeCode typecode = Type.GetTypeCode(entry.Value.GetType());
                                switch (typecode)
                                {
                                    case TypeCode.Int32:
                                        valueData.SetInt32Data((int)entry.Value);
                                        break;
                                    case TypeCode.Boolean:
                                        valueData.SetBoolData((bool)entry.Value);
                                        break;
                                    case TypeCode.Double:
                                        valueData.SetDoubleData((double)entry.Value);
                                        break;
                                    case TypeCode.String:
                                        valueData.SetStringData((string)entry.Value);
                                        break;
                                }

                                var valDat = valueData.Build();
                                listMessage.AddData(valDat);
                            };
                            var lmsg = listMessage.Build();
                            baseMessage.SetExtension(ListMessage.ListMessageExt, lmsg);
                            break;
                        }
                    default:
                        throw new NotImplementedException("Serialization of type is not implemented (yet). Type=" + getType());
                }
                var msg = baseMessage.Build();
                // The caller's array is replaced only after the whole message builds, so an
                // exception leaves it untouched.
                bytes = msg.ToByteArray();
            }
        }

        /// <summary>
        /// The registry is rebuilt on every call. Without these registrations, protobuf keeps
        /// extension fields as unknown fields and no value would be found.
        /// </summary>
        public void parseFromByteArray(byte[] bytes)
        {
            lock (m_Lock)
            {
                //Register all extensions
                var extensionRegistry = ExtensionRegistry.CreateInstance();
                Proto.BoolMessage.RegisterAllExtensions(extensionRegistry);
                Proto.DoubleMessage.RegisterAllExtensions(extensionRegistry);
                Proto.EventMessage.RegisterAllExtensions(extensionRegistry);
                Proto.Int32Message.RegisterAllExtensions(extensionRegistry);
                Proto.ListMessage.RegisterAllExtensions(extensionRegistry);
                Proto.StringMessage.RegisterAllExtensions(extensionRegistry);

                //Parse using extension registry, in order to be able to find the extensions
                var p = BaseMessage.CreateBuilder();
                // Malformed bytes make this throw before any member is changed.
                var msg = p.MergeFrom(bytes, extensionRegistry).Build();

                // C# locks are re-entrant, so the nested lock taken by fillMembersFromMessage on
                // the same thread does not block.
                fillMembersFromMessage(ref msg);
            }
        }

        /// <summary>
        /// Extensions are checked in a fixed order and the first one present wins. A message with
        /// no known extension updates only the name, flags and modifier, keeping the old value.
        /// ValueChanged is not raised.
        /// </summary>
        public void fillMembersFromMessage(ref BaseMessage baseMessage)
        {
            lock (m_Lock)
            {
                m_Name = baseMessage.ValueName;
                // When the message omits active or force, the previous value stays; the Has flags
                // record whether each field was present.
                m_HasActive = baseMessage.HasActive;
                if (baseMessage.HasActive)
                    m_Active = baseMessage.Active;

                // Copied as received, replacing any local -1.
                m_LastModifier = baseMessage.LastModifier;

                m_HasForce = baseMessage.HasForce;
                if (baseMessage.HasForce)
                    m_Force = baseMessage.Force;

                if (baseMessage.HasExtension(StringMessage.StringMessageExt))
                {
                    StringMessage stringMessage = baseMessage.GetExtension(StringMessage.StringMessageExt);
                    m_Value = stringMessage.Data;
                    m_HasDefault = stringMessage.HasDefault;
                    if (m_HasDefault) m_DefaultValue = stringMessage.Default;
                    return;
                }
                if (baseMessage.HasExtension(Proto.BoolMessage.BoolMessageExt))
                {
                    Proto.BoolMessage boolMessage = baseMessage.GetExtension(Proto.BoolMessage.BoolMessageExt);
                    m_Value = boolMessage.Data;
                    m_HasDefault = boolMessage.HasDefault;
                    if (m_HasDefault) m_DefaultValue = boolMessage.Default;
                    return;
                }
                if (baseMessage.HasExtension(Proto.DoubleMessage.DoubleMessageExt))
                {
                    Proto.DoubleMessage doubleMessage = baseMessage.GetExtension(Proto.DoubleMessage.DoubleMessageExt);
                    m_Value = doubleMessage.Data;
                    m_HasDefault = doubleMessage.HasDefault;
                    if (m_HasDefault) m_DefaultValue = doubleMessage.Default;
                    return;
                }
                if (baseMessage.HasExtension(Proto.EventMessage.EventMessageExt))
                {
                    // Events carry no default, so m_HasDefault keeps its earlier value. The value
                    // stays an EventType, so the parameter is sent on as an event.
                    m_Value = new EventType();
                    //HasDefault not present for events
                    return;

                }
                if (baseMessage.HasExtension(Proto.Int32Message.Int32MessageExt))
                {
                    Proto.Int32Message intMessage = baseMessage.GetExtension(Proto.Int32Message.Int32MessageExt);
                    m_Value = intMessage.Data;
                    m_HasDefault = intMessage.HasDefault;
                    if (m_HasDefault) m_DefaultValue = intMessage.Default;
                    return;
                }

                if (baseMessage.HasExtension(Proto.ListMessage.ListMessageExt))
                {
                    Proto.ListMessage ListMessage = baseMessage.GetExtension(Proto.ListMessage.ListMessageExt);

                    // A new map replaces the old value, so entries absent from the message
                    // disappear; the default is left as it was.
                    ListType list = new ListType();
                    for (int i = 0, count = ListMessage.DataCount; i < count; i++)
                    {
                        // An entry with no typed field keeps this bare object as its value.
                        Object obj = new Object();
                        Proto.ValueData valueData = ListMessage.GetData(i);
                        if (valueData.HasStringData) obj = valueData.StringData;
                        else if (valueData.HasBoolData) obj = valueData.BoolData;
                        else if (valueData.HasDoubleData) obj = valueData.DoubleData;
                        else if (valueData.HasInt32Data) obj = valueData.Int32Data;

                        // GetOrAdd keeps the first entry for a repeated name: two entries named x
                        // carrying 1 then 2 give x = 1.
                        list.GetOrAdd(valueData.Name, obj);
                    }
                    m_Value = list;
                    return;

                }
            }
        }

        /// <summary>
        /// Matches the exact runtime type, so a subclass of ListType or EventType maps to
        /// UNKNOWN_TYPE; a null value throws.
        /// </summary>
        public ParameterType_t getType()
        {
            if (typeDict.TryGetValue(m_Value.GetType(), out ParameterType_t type))
                return type;
            else
                return ParameterType_t.UNKNOWN_TYPE;
        }

        /// <summary>
        /// Returns a fresh bare object for non-list parameters; on a list, a name not present
        /// throws KeyNotFoundException. Reads without the lock.
        /// </summary>
        public object getCompositeValue(string name)
        {
            Object compositeValue = new Object();
            if (getType() == ParameterType_t.LISTVALUE_TYPE)
            {
                compositeValue = ((ListType)m_Value)[name];
            }
            return compositeValue;
        }


        /// <summary>
        /// Edits the map in place without raising ValueChanged; commitCompositeValues announces the
        /// change. LastModifier is reset even when the type check then throws.
        /// </summary>
        public void setCompositeValue(string name, object compositeValue)
        {
            lock (m_Lock)
            {
                m_LastModifier = -1;
                if (getType() != ParameterType_t.LISTVALUE_TYPE)
                    throw new ArgumentException("Can't set composite value of non-composite parameter:" + m_Name + " Comp.name:" + name);

                ((ListType)m_Value)[name] = compositeValue;
                m_CompositeHasChanged = true;

            }
        }

        /// <summary>
        /// Clearing an already empty list leaves the changed flag as it was, so a following commit
        /// raises nothing on its account.
        /// </summary>
        public void clearCompositeValues()
        {
            lock (m_Lock)
            {
                m_LastModifier = -1;
                if (getType() != ParameterType_t.LISTVALUE_TYPE)
                    throw new ArgumentException("Can't set composite value of non-composite parameter:" + m_Name);

                if (!((ListType)m_Value).IsEmpty)
                {
                    ((ListType)m_Value).Clear();
                    m_CompositeHasChanged = true;
                }

            }
        }

        /// <summary>
        /// Raises ValueChanged once for any number of composite edits since the last commit; with
        /// no edits it returns before touching LastModifier.
        /// </summary>
        public void commitCompositeValues()
        {
            lock (m_Lock)
            {
                if (m_CompositeHasChanged == false)
                    return;

                m_CompositeHasChanged = false;
                m_LastModifier = -1;

                triggerValueChanged();
            }
        }

        public bool CompositeHasChanged
        {
            get { return m_CompositeHasChanged; }
        }


        /// <summary>
        /// Public, so code outside this class can raise the event too; handlers run under the lock.
        /// </summary>
        public void triggerValueChanged()
        {
            lock (m_Lock)
            {
                if (ValueChanged != null)
                {
                    ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /////////////////////////////////////
        // DATAMEMBERS
        private string m_Name;
        private Object m_Value;
        private Object m_DefaultValue;
        private bool m_HasDefault;
        private bool m_Active;
        /// <summary>
        /// m_HasActive and m_HasForce are set only when parsing a message.
        /// </summary>
        private bool m_HasActive;
        private int m_LastModifier;
        private bool m_Force;
        private bool m_HasForce;

        private bool m_CompositeHasChanged;
    }
}
