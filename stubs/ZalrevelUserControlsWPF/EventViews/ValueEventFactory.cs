// Stand-in for the WPF user-control library's ValueEventFactory (ZalrevelUserControlsWPF.EventViews):
// makes the view model of a value event from its XML element.
using System.Xml.Linq;

namespace ZalrevelUserControlsWPF.EventViews
{
    public static class ValueEventFactory
    {
        public static ValueEvent_VM Parse(string xml)
        {
            return new ValueEvent_VM(XElement.Parse(xml));
        }
    }
}
