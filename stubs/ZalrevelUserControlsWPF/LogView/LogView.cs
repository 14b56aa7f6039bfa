// Stand-in for the WPF user-control library's LogView (ZalrevelUserControlsWPF.LogView): the session log's
// entries and an "Add comment" button.
using System.Windows.Controls;

namespace ZalrevelUserControlsWPF.LogView
{
    public class LogView : UserControl
    {
        public LogView(LogElements_VM viewModel)
        {
            var addComment = new Button { Content = "Add comment" };
            addComment.Click += (s, e) => viewModel.AddComment();
            DockPanel.SetDock(addComment, Dock.Top);
            var panel = new DockPanel();
            panel.Children.Add(addComment);
            panel.Children.Add(new ListBox { ItemsSource = viewModel.Entries });
            Content = panel;
        }
    }
}
