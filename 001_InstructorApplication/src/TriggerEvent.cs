/*
 * Message EventsViewPane receives to trigger an event by id.
 */
namespace InstructorApplication
{
    public class TriggerEvent
    {
        public string EventId { get; set; }
        public bool IsUnsetEvent { get; set; }
    }
}
