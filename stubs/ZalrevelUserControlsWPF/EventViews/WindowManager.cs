// Stand-in for the WPF user-control library's WindowManager (ZalrevelUserControlsWPF.EventViews): makes the
// dialog of an event's view model, with OK and Cancel for a value event.
using System.Windows;
using System.Windows.Controls;

namespace ZalrevelUserControlsWPF.EventViews
{
    public static class WindowManager
    {
        public static Window CreateDialog(object viewModel)
        {
            var valueEvent = viewModel as ValueEvent_VM;
            var text = valueEvent?.DisplayName ?? viewModel?.ToString();
            var panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new TextBlock { Text = text, Margin = new Thickness(0, 0, 0, 10) });
            if (valueEvent != null)
            {
                var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
                var ok = new Button { Content = "OK", MinWidth = 70, Margin = new Thickness(0, 0, 5, 0) };
                var cancel = new Button { Content = "Cancel", MinWidth = 70 };
                ok.Click += (s, e) => valueEvent.Close(true);
                cancel.Click += (s, e) => valueEvent.Close(false);
                buttons.Children.Add(ok);
                buttons.Children.Add(cancel);
                panel.Children.Add(buttons);
            }
            var owner = Application.Current?.MainWindow;
            return new Window
            {
                Title = text,
                Content = panel,
                DataContext = viewModel,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                Owner = owner != null && owner.IsVisible ? owner : null,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
        }
    }
}
