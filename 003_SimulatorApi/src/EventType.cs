/*
 * Declares three event kinds; OnUpdate and OnChange are aliases holding ValueChanged's value, 0.
 */
namespace SimulatorApi
{
    public enum EventType
    {
        ValueChanged,
        EnabledChanged,
        EventChanged,
        OnUpdate = ValueChanged,
        OnChange = ValueChanged
    }
}
