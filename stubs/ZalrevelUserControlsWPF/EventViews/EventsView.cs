// Stand-in for the WPF user-control library's events view (ZalrevelUserControlsWPF.EventViews): a button
// for each event of its EventsView_VM (the DataContext).
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace ZalrevelUserControlsWPF.EventViews
{
    public class EventsView : UserControl
    {
        private readonly WrapPanel panel = new WrapPanel();

        public EventsView()
        {
            Content = new ScrollViewer { Content = panel };
            DataContextChanged += (s, e) =>
            {
                if (e.OldValue is EventsView_VM old)
                    old.Events.CollectionChanged -= EventsChanged;
                if (e.NewValue is EventsView_VM vm)
                    vm.Events.CollectionChanged += EventsChanged;
                EventsChanged(this, null);
            };
        }

        private void EventsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            panel.Children.Clear();
            if (!(DataContext is EventsView_VM vm))
                return;
            foreach (var ev in vm.Events)
            {
                var button = new Button { Content = ev.DisplayName, Margin = new Thickness(2), Padding = new Thickness(6, 2, 6, 2) };
                button.Click += (s, a) => vm.Click(ev);
                panel.Children.Add(button);
            }
        }
    }
}
