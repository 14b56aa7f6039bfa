// Stand-in for the XML data binding runtime (LiquidTechnologies.Runtime): the base of the classes bound
// to XML elements, which read themselves from an element's XML text.
using System.Xml.Linq;

namespace LiquidTechnologies.Runtime
{
    public abstract class XmlObjectBase
    {
        public void FromXml(string xml)
        {
            Read(XElement.Parse(xml));
        }

        protected abstract void Read(XElement element);
    }
}
