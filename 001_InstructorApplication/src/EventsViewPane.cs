/*
 * Docking pane that lazily builds an EventsView_VM and passes the events it raises on to the
 * network client. The private UserControl getter creates the view model on first use, and creating
 * it also subscribes to TriggerEvent messages. EventOccurred routes each event by type: plain
 * events are sent at once, and drug events go either through a dialog or through a
 * stop-administration record. Value events are either registered directly or edited in a dialog
 * first.
 */
using ZalrevelUserControlsWPF.EventViews;
using ZalrevelUserControlsWPF;
using LiquidTechnologies.Runtime;
using Zalrevel.ScenarioFileLib;
using ZalrevelUtil;



using System;
using System.Linq.Expressions;

using System.Windows.Controls;
using NetClientLib;

namespace InstructorApplication
{
    internal class EventsViewPane : PaneBase, IParameterContainer, IPaneContent
    {
        private EventsView_VM userControl;
        

        /// <summary>
        /// Reading this getter creates the view model when needed, so calls such as SetPaused,
        /// ReloadEvents or SetupParameters force its creation.
        /// </summary>
        private EventsView_VM UserControl
        {
            get
            {
                if (this.userControl == null)
                    CreateUserControl();
                return this.userControl;
            }
            set
            {
                this.userControl = value;
            }
        }

        public Object Content
        {
            get
            {
                // Reads the field directly, so this stays null until the view model has been
                // created.
                return this.userControl;
            }
        }

        public EventsViewPane() : base()
        {
            ContentId = "EventsView";
        }

        void CreateUserControl()
        {
            // The subscription is made here rather than in the constructor, so TriggerEvent
            // messages are not handled before the view model exists.
            Messenger.Subscribe<TriggerEvent>(HandleTriggerEvent);
            UserControl = new EventsView_VM();
            UserControl.EventOccurred += this.EventOccurred;
            UserControl.RequestClose += this.vm_RequestClose;
            // Starts with an empty event set, and SessionStarting resets it the same way.
            UserControl.XML = "";
        }

        void HandleTriggerEvent(TriggerEvent ev)
        {
            // Null or empty ids are dropped before the view model is touched.
            if (String.IsNullOrEmpty(ev.EventId))
                return;

            // When the view model does not accept the id and the message marks an unset event, the
            // id is reported to the server directly as an occurred event.
            if (!UserControl.TriggerEvent(ev.EventId))
            {
                if (ev.IsUnsetEvent)
                {
                    NetRpcLib.EventValue tmpevent = new NetRpcLib.EventValue();
                    tmpevent.eventId = ev.EventId;
                    NetClientManager.sGet().eventOccurred(tmpevent);
                }
            }
        }

        public void SessionStarting()
        {
            // Checks the field instead of the property, so a session start does not create the
            // view model.
            if (this.userControl != null)
                this.userControl.XML = "";
        }

        public void ReloadEvents()
        {
            this.UserControl.ReloadEvents();
        }

        private void vm_RequestClose()
        {
        }

        public void SetPaused(bool paused)
        {
            // IsCustomEnabled is set to true on every call, whether pausing or resuming.
            UserControl.IsCustomEnabled = true;
            UserControl.IsPaused = paused;
        }

        public void ConnectionObtained(NetClientLib.INetClient con)
        {
        }

        protected override void VisibilityChanged(bool isVisible)
        {
        }

        public void SetupParameters()
        {
            this.UserControl.SetupParameters();
        }

        public void PrepareToClose()
        {
            UserControl.PrepareToClose();
        }

        public void LanguageUpdated()
        {
            UserControl.LanguageUpdated();
        }

        public void EventOccurred(Event_VM eventNode)
        {
            var id = eventNode.Id;
            var eventType = eventNode.EventType;
            

            switch (eventType)
            {
                case "event_":
                case "Event":
                    {
                        NetRpcLib.EventValue ak;
                        ak = new NetRpcLib.EventValue();
                        ak.eventId = id;

                        // A nonzero Key on a checkable node means the event is reported as checked
                        // under that key; otherwise it is reported as a plain occurrence. Drug
                        // events below use the same rule.
                        if (eventNode.Key != 0 && eventNode.Checkable)
                            NetClientManager.sGet().eventChecked(eventNode.Key, ak);
                        else
                            NetClientManager.sGet().eventOccurred(ak);
                        break;
                    }
                case "DrugEvent":
                    {
                        var drugEvent = new Zalrevel.ScenarioFileLib.AnyViewItemType();

                        ValueEvent_Drug_VM valueVM = null;

                        // Xml takes priority and the drug data is rebuilt from it; otherwise the
                        // node itself is used when it already is a drug view model.
                        if (eventNode.Xml != null)
                        {
                            drugEvent.FromXml(eventNode.Xml);
                            valueVM = new ValueEvent_Drug_VM(drugEvent.DrugEvent);
                        }
                        else if (eventNode is ValueEvent_Drug_VM)
                            valueVM = eventNode as ValueEvent_Drug_VM;

                        // The dialog is created in both branches but shown only when StopAdmin is
                        // false.
                        var dialog = WindowManager.CreateDialog(valueVM);

                        if (valueVM.StopAdmin)
                        {
                            var uda = new NetRpcLib.UnifiedDrugAdministration();
                            uda.drugEvent = valueVM.Drug;

                            // With one route, that route is used as is; with several, the first
                            // MEDICINE_INFUSION or FLUID route is picked, and if none matches,
                            // route stays unset.
                            if (valueVM.Routes.Count == 1)
                                uda.route = valueVM.Routes[0].Route;
                            else
                            {
                                foreach (var route in valueVM.Routes)
                                {
                                    if (route.Route == "MEDICINE_INFUSION" || route.Route == "FLUID")
                                    {
                                        uda.route = route.Route;
                                        break;
                                    }

                                }
                            }


                            // A stop record carries no dose, no registered dose text and no time
                            // cap.
                            uda.isoDose = 0;
                            uda.doseAndUnitAsRegistered = "";
                            uda.capTotalSeconds = 0;
                            if (eventNode.Key != 0 && eventNode.Checkable)
                                NetClientManager.sGet().drugEventChecked(eventNode.Key, uda);
                            else
                                NetClientManager.sGet().drugEventOccurred(uda);
                        }
                        else
                        {

                            // A close request from the view model closes the dialog, and
                            // RegisterEvent runs only if Result is true after the modal dialog
                            // returns.
                            valueVM.RequestClose += (() => { dialog.Close(); return true; });

                            dialog.ShowDialog();
                            if (valueVM.Result == true)
                                valueVM.RegisterEvent();
                        }

                        break;
                    }
                case "EnumEvent":
                case "BoolEvent":
                case "CompositeViewItem":
                case "StringEvent":
                case "DoubleEvent":
                case "IntEvent":
                    // AutoSet events are registered at once, without building a dialog.
                    if (eventNode.AutoSet)
                        eventNode.RegisterEvent();
                    else
                    {
                        var valueVM = ValueEventFactory.Parse(eventNode.Xml);
                        valueVM.SetupParameters();

                        var dlg = WindowManager.CreateDialog(valueVM);
                        valueVM.RequestClose += () =>
                        {
                            dlg.Close();
                            return true;
                        };
                        // Values the user can't change skip interaction: the dialog is shown and
                        // closed at once and Result is forced to true, so the event is still
                        // registered.
                        if (!valueVM.IsUserChangeable)
                        {
                            dlg.Show();
                            dlg.Close();
                            valueVM.Result = true;
                        }
                        else
                            dlg.ShowDialog();
                        if (valueVM.Result == true)
                            valueVM.RegisterEvent();
                    }
                    break;
                default:
                    break;
            }
        }

        public void UpdateGUIFromCapabilities()
        {
        }

        public void SetDynamicEventView(bool isDynamicEventView)
        {
            UserControl.IsDynamicView = isDynamicEventView;
        }

        public override void UpdateGUILock()
        {
            // Overrides the base behaviour, so this pane is never locked by the global GUI lock.
            this.IsGUILocked = false;
        }
    }
}
