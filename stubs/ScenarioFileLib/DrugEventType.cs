// Stand-in for the scenario-file library's drug event (Zalrevel.ScenarioFileLib): the drug's event id,
// its name, the routes it may be given by (split by ;) and whether the event stops its administration.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Zalrevel.ScenarioFileLib
{
    public class DrugEventType
    {
        public string Id { get; }
        public string Name { get; }
        public bool StopAdmin { get; }
        public IReadOnlyList<string> Routes { get; }

        public DrugEventType(XElement element)
        {
            Id = (string)element.Attribute("Id");
            Name = (string)element.Attribute("Name") ?? Id;
            StopAdmin = (bool?)element.Attribute("StopAdmin") ?? false;
            Routes = ((string)element.Attribute("Routes") ?? "").Split(';').Where(r => r.Length > 0).ToList();
        }
    }
}
