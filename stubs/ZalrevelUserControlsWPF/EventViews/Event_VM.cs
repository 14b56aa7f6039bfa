// Stand-in for the WPF user-control library's Event_VM (ZalrevelUserControlsWPF.EventViews): one event of
// an event view, read from its XML element (Id, Type, Name, Key, Checkable, AutoSet attributes).
using System.Xml.Linq;
using NetClientLib;
using NetRpcLib;

namespace ZalrevelUserControlsWPF.EventViews
{
    public class Event_VM
    {
        public string Id { get; protected set; }
        public string EventType { get; protected set; }
        public string DisplayName { get; protected set; }
        /// <summary>The key of a checkable event's check box; 0 for none.</summary>
        public int Key { get; }
        public bool Checkable { get; }
        public bool AutoSet { get; }
        /// <summary>The event's XML element, which the value and drug events are read from.</summary>
        public string Xml { get; }

        protected Event_VM()
        {
        }

        public Event_VM(XElement element)
        {
            Id = (string)element.Attribute("Id");
            EventType = (string)element.Attribute("Type") ?? "Event";
            DisplayName = (string)element.Attribute("Name") ?? Id;
            Key = (int?)element.Attribute("Key") ?? 0;
            Checkable = (bool?)element.Attribute("Checkable") ?? false;
            AutoSet = (bool?)element.Attribute("AutoSet") ?? false;
            Xml = element.ToString();
        }

        /// <summary>Sends the event to the simulator.</summary>
        public virtual void RegisterEvent()
        {
            NetClientManager.sGet().eventOccurred(new EventValue { eventId = Id });
        }
    }
}
