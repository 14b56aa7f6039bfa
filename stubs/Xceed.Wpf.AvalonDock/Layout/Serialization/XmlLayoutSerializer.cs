// Stand-in for the docking library's XmlLayoutSerializer (Xceed.Wpf.AvalonDock.Layout.Serialization):
// reads a saved layout file and shows the items whose ContentId its LayoutAnchorable elements list
// outside a Hidden element; every other item is hidden.
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using Xceed.Wpf.AvalonDock.Controls;

namespace Xceed.Wpf.AvalonDock.Layout.Serialization
{
    public class XmlLayoutSerializer
    {
        private readonly DockingManager manager;

        public XmlLayoutSerializer(DockingManager manager)
        {
            this.manager = manager;
        }

        public void Deserialize(string filepath)
        {
            var shown = XDocument.Load(filepath).Descendants("LayoutAnchorable")
                .Where(e => !e.Ancestors("Hidden").Any())
                .Select(e => (string)e.Attribute("ContentId"))
                .ToHashSet();
            foreach (var item in manager.Items)
            {
                if (manager.ItemContainerGenerator.ContainerFromItem(item) is LayoutItem container)
                    container.SetCurrentValue(UIElement.VisibilityProperty, shown.Contains(container.ContentId) ? Visibility.Visible : Visibility.Collapsed);
            }
        }
    }
}
