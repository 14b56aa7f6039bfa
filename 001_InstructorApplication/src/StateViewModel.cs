using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using NetClientLib;

namespace InstructorApplication
{
    /// <summary>
    /// The State pane's events, read from StateEvents.xml beside the program. An event is lit (and then
    /// fades out) when the simulator logs its set event and goes out on its unset event; Attention is
    /// raised when one is lit, StopAttention when none is left lit.
    /// </summary>
    class StateViewModel : IStateEventParent
    {
        private const string DataFile = "StateEvents.xml";

        public ObservableCollection<StateEvent> StateEvents { get; }

        public event Action Attention;
        public event Action StopAttention;

        public bool IsPaused { get; set; }

        public StateViewModel()
        {
            var serializer = new XmlSerializer(typeof(List<StateEvent>));
            using (var stream = File.OpenRead(Path.Combine(AppContext.BaseDirectory, DataFile)))
                StateEvents = new ObservableCollection<StateEvent>((List<StateEvent>)serializer.Deserialize(stream));
            foreach (var stateEvent in StateEvents)
            {
                stateEvent.Initialize(this);
                stateEvent.UpdateGUIFromCompatibility();
            }
        }

        public void SetupParameters()
        {
            NetClientManager.sGet().EventLogged += EventLogged;
        }

        public void PrepareToClose()
        {
            NetClientManager.sGet().EventLogged -= EventLogged;
            foreach (var stateEvent in StateEvents)
                stateEvent.StopFadeout();
        }

        public void UpdateGUIFromCapabilities()
        {
            foreach (var stateEvent in StateEvents)
                stateEvent.UpdateGUIFromCompatibility();
        }

        /// <summary>
        /// The view's ItemsControl lays the events out, so its size changes nothing here.
        /// </summary>
        public void Resize(bool force, double width, double height)
        {
        }

        private void EventLogged(NetRpcLib.EventValue value)
        {
            bool activated = false, deactivated = false;
            foreach (var stateEvent in StateEvents)
            {
                if (stateEvent.SetEvent == value.eventId)
                {
                    stateEvent.TimeStampSet = DateTime.Now;
                    stateEvent.IsActive = true;
                    stateEvent.StartFadeout();
                    activated = true;
                }
                else if (!string.IsNullOrEmpty(stateEvent.UnsetEvent) && stateEvent.UnsetEvent == value.eventId)
                {
                    stateEvent.TimeStampUnset = DateTime.Now;
                    stateEvent.IsActive = false;
                    deactivated = true;
                }
            }
            if (activated || deactivated)
                Update(activated);
        }

        /// <summary>
        /// Raises Attention when an event was lit, and StopAttention when no event is lit any more.
        /// </summary>
        public void Update(bool activated)
        {
            if (activated)
                Attention?.Invoke();
            else if (!StateEvents.Any(stateEvent => stateEvent.IsActive))
                StopAttention?.Invoke();
        }
    }
}
