/*
 * Marker type with no data; a parameter holding one is sent as an event.
 */
namespace VsComLibPort {
    public class EventType {

        protected string m_name;

        public EventType() { }

    }
}
