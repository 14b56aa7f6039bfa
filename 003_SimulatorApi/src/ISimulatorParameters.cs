using System.ComponentModel;

namespace SimulatorApi
{
    /// <remarks>
    /// Only parameters that are relevant for the application and instructors should be made available from
    /// this API. Parameters for internal model processing should normally not be made available to
    /// students, especially when used in alarm rules interfaces.
    /// </remarks>
    public interface ISimulatorParameters
        {
        /// <summary>
        /// Mirrors every supported parameter into the lookup; call it before any Subscribe, Read or
        /// Write, or those calls see unknown parameters.
        /// </summary>
        void Initialize();

        /// <param name="ignoreUnknownParameter">
        /// The parameter is ignored with no warning if it is unknown by the api.
        /// </param>
        /// <param name="sendInitialValue">
        /// The listener is also called once at once, with the current value.
        /// </param>
        void Subscribe(ParameterName paramName, PropertyChangedEventHandler listener, EventType type = EventType.ValueChanged, bool ignoreUnknownParameter = false, bool sendInitialValue = false);

        /// <summary>
        /// Only event parameters can be triggered; any other parameter type throws
        /// NotImplementedException.
        /// </summary>
        void TriggerEvent(ParameterName paramName);

        bool Contains(ParameterName paramName);
        /// <summary>
        /// Returns false rather than throwing when the parameter is unknown.
        /// </summary>
        bool IsEnabled(ParameterName paramName);
        /// <summary>
        /// Returns true when the parameter is unknown or has no mirror, so it can be used to probe
        /// before reading.
        /// </summary>
        bool IsNull(ParameterName paramName);

        void Write(ParameterName paramName, bool paramValue);

        /// <summary>
        /// Value can be assigned to both int and double parameters with implicit type conversion.
        /// Supported parameter types are ParameterDocValue for Double, Int, Float and ParameterVariableDouble,
        /// ParameterVariableInteger.
        /// </summary>
        void Write(ParameterName paramName, double paramValue);

        /// <summary>
        /// Only string parameters accept this write; other types throw NotImplementedException.
        /// </summary>
        void Write(ParameterName paramName, string paramValue);
        /// <summary>
        /// Value can be assigned to both int and double parameters with implicit type conversion.
        /// Supported parameter types are ParameterDocValue for Double, Int, Float and ParameterVariableDouble,
        /// ParameterVariableInteger.
        /// </summary>
        void Write(ParameterName paramName, int paramValue);

        string    ReadString(ParameterName paramName);
        /// <summary>
        /// Falls back to the numeric value as text when the enum value has no matching name.
        /// </summary>
        string    ReadEnumName(ParameterName paramName);
        int       ReadInt(ParameterName paramName);
        /// <summary>
        /// Value can be read from both int and double parameters with implicit type conversion.
        /// Supported parameter types are ParameterDocValue for Double, Int, Float and ParameterVariableDouble,
        /// ParameterVariableInteger.
        /// </summary>
        double    ReadDouble(ParameterName paramName);
        bool      ReadBool(ParameterName paramName);
        /// <summary>
        /// Only enum parameters are supported; other types throw NotImplementedException.
        /// </summary>
        string    ToString(ParameterName paramName);

        /// <summary>
        /// Returns 0 on any failure, so 0 cannot be told apart from a lookup error.
        /// </summary>
        int GetInt(string key, string location = "");
        double GetDouble(string key, string location = "");
    }
}
