// Stand-in for the docking library's DockingManager (Xceed.Wpf.AvalonDock): shows each item of
// AnchorablesSource in a LayoutItem, in its own pane of the layout, styled and templated by
// the given selectors; the update strategy may place an anchorable itself. The items scroll.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace Xceed.Wpf.AvalonDock
{
    /// <summary>
    /// Unlike the library's DockingManager, a Control whose Layout can be replaced and whose
    /// anchorables can share a pane, this stub is an ItemsControl: AnchorablesSource only feeds
    /// ItemsSource, Layout is fixed, and every item gets a new pane of its own.
    /// </summary>
    public class DockingManager : ItemsControl
    {
        public static readonly DependencyProperty AnchorablesSourceProperty = DependencyProperty.Register(
            nameof(AnchorablesSource), typeof(IEnumerable), typeof(DockingManager),
            new PropertyMetadata(null, (d, e) => ((DockingManager)d).ItemsSource = (IEnumerable)e.NewValue));

        public IEnumerable AnchorablesSource
        {
            get => (IEnumerable)GetValue(AnchorablesSourceProperty);
            set => SetValue(AnchorablesSourceProperty, value);
        }

        public DockingManager()
        {
            var scrollViewer = new FrameworkElementFactory(typeof(ScrollViewer));
            scrollViewer.AppendChild(new FrameworkElementFactory(typeof(ItemsPresenter)));
            Template = new ControlTemplate(typeof(DockingManager)) { VisualTree = scrollViewer };
        }

        public LayoutRoot Layout { get; } = new LayoutRoot();
        public ILayoutUpdateStrategy LayoutUpdateStrategy { get; set; }
        public StyleSelector LayoutItemContainerStyleSelector { get; set; }
        public DataTemplateSelector LayoutItemTemplateSelector { get; set; }

        protected override DependencyObject GetContainerForItemOverride() => new LayoutItem();

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            var anchorable = new LayoutAnchorable { Content = item };
            var pane = new LayoutAnchorablePane();
            if (LayoutUpdateStrategy == null || !LayoutUpdateStrategy.BeforeInsertAnchorable(Layout, anchorable, pane))
            {
                pane.Children.Add(anchorable);
                anchorable.Parent = pane;
                Layout.Panes.Add(pane);
            }
            LayoutUpdateStrategy?.AfterInsertAnchorable(Layout, anchorable);

            var container = (LayoutItem)element;
            container.Attach(anchorable);
            container.ContentTemplateSelector = LayoutItemTemplateSelector;
            var style = LayoutItemContainerStyleSelector?.SelectStyle(item, container);
            if (style != null)
                container.Style = style;
        }
    }
}
