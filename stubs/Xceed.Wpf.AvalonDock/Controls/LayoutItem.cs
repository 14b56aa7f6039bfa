// Stand-in for the docking library's LayoutItem (Xceed.Wpf.AvalonDock.Controls): the framed view of one
// anchorable. Its Model is the anchorable's content; styles bind Title, ContentId, IsSelected,
// IsActive and Visibility to it. The frame keeps the minimum size of the anchorable's pane.
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace Xceed.Wpf.AvalonDock.Controls
{
    /// <summary>
    /// Unlike the library, where LayoutItem is an abstract FrameworkElement and separate pane
    /// controls draw the content, this stub is a concrete GroupBox that shows the model as its own
    /// Content and puts Title in its Header.
    /// </summary>
    public class LayoutItem : GroupBox
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            nameof(Title), typeof(string), typeof(LayoutItem),
            new PropertyMetadata(null, (d, e) => ((LayoutItem)d).Header = e.NewValue));
        public static readonly DependencyProperty ContentIdProperty = DependencyProperty.Register(
            nameof(ContentId), typeof(string), typeof(LayoutItem));
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register(
            nameof(IsSelected), typeof(bool), typeof(LayoutItem),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register(
            nameof(IsActive), typeof(bool), typeof(LayoutItem),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public string ContentId { get => (string)GetValue(ContentIdProperty); set => SetValue(ContentIdProperty, value); }
        public bool IsSelected { get => (bool)GetValue(IsSelectedProperty); set => SetValue(IsSelectedProperty, value); }
        public bool IsActive { get => (bool)GetValue(IsActiveProperty); set => SetValue(IsActiveProperty, value); }

        public object Model { get; private set; }

        internal void Attach(LayoutContent content)
        {
            Model = content.Content;
            Content = content.Content;
            DataContext = this;
            if (content.Parent is LayoutAnchorablePane pane)
                pane.PropertyChanged += (s, e) => { MinWidth = pane.DockMinWidth; MinHeight = pane.DockMinHeight; };
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            // SetCurrentValue keeps the style's bindings to the model.
            SetCurrentValue(IsActiveProperty, e.NewValue);
            if (IsActive)
                SetCurrentValue(IsSelectedProperty, true);
        }
    }
}
