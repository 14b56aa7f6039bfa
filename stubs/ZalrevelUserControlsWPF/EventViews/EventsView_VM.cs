// Stand-in for the WPF user-control library's EventsView_VM (ZalrevelUserControlsWPF.EventViews): the events
// of an event view (XML: <EventView> with <Event> elements), or of DefaultEventView.xml when no view is
// given; clicking or triggering one raises EventOccurred.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;

namespace ZalrevelUserControlsWPF.EventViews
{
    public class EventsView_VM
    {
        private string xml = "";

        public ObservableCollection<Event_VM> Events { get; } = new ObservableCollection<Event_VM>();

        public event Action<Event_VM> EventOccurred;
        public event Action RequestClose;

        public bool IsCustomEnabled { get; set; }
        public bool IsPaused { get; set; }
        public bool IsDynamicView { get; set; }

        public string XML
        {
            set
            {
                xml = value ?? "";
                ReloadEvents();
            }
        }

        public void ReloadEvents()
        {
            XElement view;
            if (xml.Length > 0)
                view = XElement.Parse(xml);
            else
                using (var stream = typeof(EventsView_VM).Assembly.GetManifestResourceStream("DefaultEventView.xml"))
                    view = XElement.Load(stream);
            Events.Clear();
            foreach (var element in view.Elements("Event"))
                Events.Add(new Event_VM(element));
        }

        /// <summary>Raises EventOccurred for the event of that id; false when the view has none.</summary>
        public bool TriggerEvent(string id)
        {
            var ev = Events.FirstOrDefault(e => e.Id == id);
            if (ev == null)
                return false;
            Click(ev);
            return true;
        }

        public void Click(Event_VM ev)
        {
            EventOccurred?.Invoke(ev);
        }

        public void SetupParameters()
        {
        }

        public void PrepareToClose()
        {
        }

        public void LanguageUpdated()
        {
            ReloadEvents();
        }
    }
}
