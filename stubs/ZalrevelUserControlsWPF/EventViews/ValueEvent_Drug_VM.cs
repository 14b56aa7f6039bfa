// Stand-in for the WPF user-control library's drug event view model (ZalrevelUserControlsWPF.EventViews):
// a scenario's drug event with its routes; registering it gives the drug by its first route.
using System.Collections.Generic;
using System.Linq;
using NetClientLib;
using NetRpcLib;
using Zalrevel.ScenarioFileLib;

namespace ZalrevelUserControlsWPF.EventViews
{
    public class ValueEvent_Drug_VM : ValueEvent_VM
    {
        /// <summary>The drug event's id.</summary>
        public string Drug => Id;
        public bool StopAdmin { get; }
        public IList<DrugRoute> Routes { get; }

        public ValueEvent_Drug_VM(DrugEventType drug)
        {
            Id = drug.Id;
            EventType = "DrugEvent";
            DisplayName = drug.Name;
            StopAdmin = drug.StopAdmin;
            Routes = drug.Routes.Select(route => new DrugRoute(route)).ToList();
        }

        public override void RegisterEvent()
        {
            NetClientManager.sGet().drugEventOccurred(new UnifiedDrugAdministration { drugEvent = Drug, route = Routes.FirstOrDefault()?.Route });
        }
    }
}
