// Stand-in for the WPF user-control library's ThemeView (ZalrevelUserControlsWPF.ThemeView): the view of
// a ThemeView_VM given as DataContext, a theme list and a button that saves and applies the choice.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace ZalrevelUserControlsWPF.ThemeView
{
    public class ThemeView : UserControl
    {
        public ThemeView()
        {
            var themes = new ComboBox();
            themes.SetBinding(ItemsControl.ItemsSourceProperty, nameof(ThemeView_VM.Themes));
            themes.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(ThemeView_VM.SelectedTheme)) { Mode = BindingMode.TwoWay });
            var save = new Button { Content = "Save theme" };
            save.Click += (s, e) => (DataContext as ThemeView_VM)?.SaveTheme();
            var panel = new StackPanel();
            panel.Children.Add(themes);
            panel.Children.Add(save);
            panel.SetBinding(IsEnabledProperty, nameof(ThemeView_VM.IsEnabled));
            Content = panel;
        }
    }
}
