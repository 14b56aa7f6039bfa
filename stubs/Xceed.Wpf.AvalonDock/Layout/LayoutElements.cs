// Stand-in for the docking library's layout model (Xceed.Wpf.AvalonDock.Layout): a root holding one
// pane per anchorable, the anchorables' options and the panes' minimum docked size.
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Xceed.Wpf.AvalonDock.Layout
{
    /// <summary>
    /// Unlike the library, whose ILayoutContainer declares members to list, remove and replace
    /// children, this stub's interface is empty, and LayoutRoot keeps a flat list of panes instead
    /// of the library's tree of panels and side panels.
    /// </summary>
    public interface ILayoutContainer
    {
    }

    public interface ILayoutPositionableElement
    {
        double DockMinWidth { get; set; }
        double DockMinHeight { get; set; }
    }

    public class LayoutRoot : ILayoutContainer
    {
        public List<LayoutAnchorablePane> Panes { get; } = new List<LayoutAnchorablePane>();

        public IEnumerable<LayoutAnchorable> Anchorables
        {
            get
            {
                foreach (var pane in Panes)
                    foreach (var anchorable in pane.Children)
                        yield return anchorable;
            }
        }
    }

    public class LayoutAnchorablePane : ILayoutContainer, ILayoutPositionableElement, INotifyPropertyChanged
    {
        private double dockMinWidth, dockMinHeight;

        public event PropertyChangedEventHandler PropertyChanged;

        public List<LayoutAnchorable> Children { get; } = new List<LayoutAnchorable>();
        public double DockMinWidth { get => dockMinWidth; set => Set(ref dockMinWidth, value); }
        public double DockMinHeight { get => dockMinHeight; set => Set(ref dockMinHeight, value); }

        private void Set(ref double field, double value, [CallerMemberName] string name = null)
        {
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

    public abstract class LayoutContent
    {
        public object Content { get; set; }
        public ILayoutContainer Parent { get; internal set; }
    }

    public class LayoutAnchorable : LayoutContent
    {
        public bool CanAutoHide { get; set; } = true;
        public bool CanHide { get; set; } = true;
        public bool CanClose { get; set; }
        public bool CanFloat { get; set; } = true;
    }

    public class LayoutDocument : LayoutContent
    {
    }

    public interface ILayoutUpdateStrategy
    {
        bool BeforeInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableToShow, ILayoutContainer destinationContainer);
        void AfterInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableShown);
        bool BeforeInsertDocument(LayoutRoot layout, LayoutDocument anchorableToShow, ILayoutContainer destinationContainer);
        void AfterInsertDocument(LayoutRoot layout, LayoutDocument anchorableShown);
    }
}
