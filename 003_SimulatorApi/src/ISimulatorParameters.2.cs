using NetClientApiCS;
using SimulatorContracts;
using System.ComponentModel;
namespace SimulatorApi
{
    public interface ISimulatorParameters
    {
        void Initialize();
        /// <summary>
        /// Subscribe defaults to value changes; pass ignoreUnknownParameter as true to skip names
        /// the simulator does not hold instead of treating them as errors.
        /// </summary>
        void Subscribe(ParameterName paramName, PropertyChangedEventHandler listener, EventType type = EventType.ValueChanged,
           bool ignoreUnknownParameter = false);
        /// <summary>
        /// Raises the parameter's event without writing a new value.
        /// </summary>
        void TriggerEvent(ParameterName paramName);
        bool Contains(ParameterName paramName);
        bool IsEnabled(ParameterName paramName);

        bool IsNull(ParameterName paramName);

        /// <summary>
        /// Each Write overload takes the value type as given; pair it with the matching Read
        /// method.
        /// </summary>
        void Write(ParameterName paramName, string paramValue);
        void Write(ParameterName paramName, int paramValue);
        void Write(ParameterName paramName, bool paramValue);
        void Write(ParameterName paramName, double paramValue);

        string ReadString(ParameterName paramName);

        int ReadInt(ParameterName paramName);

        bool ReadBool(ParameterName paramName);

        double ReadDouble(ParameterName paramName);

        string ReadEnumName(ParameterName paramName);

        string ToString(ParameterName paramName);

    }
}
