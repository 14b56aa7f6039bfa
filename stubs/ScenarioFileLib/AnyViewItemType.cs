// Stand-in for the scenario-file library's AnyViewItemType (Zalrevel.ScenarioFileLib): an item of a
// scenario's event view, read from its XML element; a drug item holds a DrugEvent element.
using System.Xml.Linq;
using LiquidTechnologies.Runtime;

namespace Zalrevel.ScenarioFileLib
{
    public class AnyViewItemType : XmlObjectBase
    {
        public DrugEventType DrugEvent { get; private set; }

        protected override void Read(XElement element)
        {
            var drug = element.Element("DrugEvent");
            DrugEvent = drug == null ? null : new DrugEventType(drug);
        }
    }
}
