// Stand-in for the simulator client library NetParamLibCS: mirrors of the parameter server's
// variables (see ParameterServer.cs). Mirrors of one variable share its value; a write raises
// the value listeners of every mirror, and an event trigger raises every mirror's event listeners.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NetParamLibCS
{
    public enum ParameterType
    {
        VARIABLE,
        DOC_VARIABLE,
        // Doc variables named by their kind: a string value and an event.
        PT_STRING,
        Event
    }

    public sealed class ParameterMaker
    {
        private static readonly ParameterMaker instance = new ParameterMaker();

        public static ParameterMaker sGet() => instance;

        /// <summary>
        /// Returns a mirror whose class follows the variable's type on the server, or null when the
        /// server holds no such variable of that kind (VARIABLE: model variable, DOC_VARIABLE: doc).
        /// </summary>
        public Parameter createServerMirrorParameter(string listName, string paramName, ParameterType type)
        {
            var variable = ParameterServer.Instance.Find(listName, paramName);
            if (variable == null || variable.IsModelVariable != (type == ParameterType.VARIABLE))
            {
                return null;
            }
            switch (variable.Type)
            {
                case "int": return new ParameterDocValue<int>(variable);
                case "bool": return new ParameterDocValue<bool>(variable);
                case "string": return new ParameterDocValue<string>(variable);
                case "double": return new ParameterDocValue<double>(variable);
                case "float": return new ParameterDocValue<float>(variable);
                case "event": return new ParameterDocEvent(variable);
                case "eventbool": return new ParameterDocEventBool(variable);
                case "varint": return new ParameterVariableInteger(variable);
                case "vardouble": return new ParameterVariableDouble(variable);
                default: return new ParameterVariableEnum(variable);
            }
        }
    }

    public abstract class Parameter
    {
        internal readonly ServerVariable Variable;
        private PropertyChangedEventHandler valueListeners;

        internal Parameter(ServerVariable variable)
        {
            Variable = variable;
            variable.AddMirror(this);
        }

        public void AddValueListener(PropertyChangedEventHandler listener) => valueListeners += listener;

        internal void RaiseValueChanged() => valueListeners?.Invoke(this, new PropertyChangedEventArgs(Variable.Name));
    }

    public abstract class ParameterDoc : Parameter
    {
        internal ParameterDoc(ServerVariable variable) : base(variable)
        {
        }

        /// <summary>
        /// The stand-in server never disables a variable, so no enabled change is ever raised.
        /// </summary>
        public bool Enabled => true;

        public void AddEnabledListener(PropertyChangedEventHandler listener)
        {
        }
    }

    public class ParameterDocValue<T> : ParameterDoc
    {
        internal ParameterDocValue(ServerVariable variable) : base(variable)
        {
        }

        public T paramValue
        {
            get => (T)Variable.Value;
            set => Variable.Set(value);
        }
    }

    public class ParameterDocEvent : ParameterDoc
    {
        private PropertyChangedEventHandler eventListeners;

        internal ParameterDocEvent(ServerVariable variable) : base(variable)
        {
        }

        public void AddEventListener(PropertyChangedEventHandler listener) => eventListeners += listener;

        /// <summary>
        /// Raises the event listeners of every mirror of the variable.
        /// </summary>
        public void TriggerEvent(object sender, PropertyChangedEventArgs args)
        {
            foreach (var mirror in Variable.Mirrors())
            {
                if (mirror is ParameterDocEvent eventMirror)
                {
                    eventMirror.eventListeners?.Invoke(sender ?? eventMirror, args ?? new PropertyChangedEventArgs(Variable.Name));
                }
            }
        }
    }

    /// <summary>
    /// An event variable that also carries a bool value.
    /// </summary>
    public class ParameterDocEventBool : ParameterDocEvent
    {
        internal ParameterDocEventBool(ServerVariable variable) : base(variable)
        {
        }

        public bool paramValue
        {
            get => (bool)Variable.Value;
            set => Variable.Set(value);
        }
    }

    public class ParameterVariableInteger : Parameter
    {
        internal ParameterVariableInteger(ServerVariable variable) : base(variable)
        {
        }

        public int paramValue
        {
            get => (int)Variable.Value;
            set => Variable.Set(value);
        }
    }

    public class ParameterVariableDouble : Parameter
    {
        internal ParameterVariableDouble(ServerVariable variable) : base(variable)
        {
        }

        public double paramValue
        {
            get => (double)Variable.Value;
            set => Variable.Set(value);
        }
    }

    public class ParameterVariableEnum : Parameter
    {
        internal ParameterVariableEnum(ServerVariable variable) : base(variable)
        {
        }

        public int paramValue
        {
            get => (int)Variable.Value;
            set => Variable.Set(value);
        }

        public IReadOnlyList<string> GetEnumNames() => Variable.EnumNames;

        /// <summary>
        /// The current value's enum name, or the number when it has none.
        /// </summary>
        public override string ToString() => paramValue >= 0 && paramValue < Variable.EnumNames.Count ? Variable.EnumNames[paramValue] : paramValue.ToString();
    }
}
