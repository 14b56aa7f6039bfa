// Stand-in for the CTG library's CtgOptionsView (CtgGUI): the view of a CtgOptions_VM given as
// DataContext, the synch sounds to choose from and whether the chosen one is on.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace CtgGUI
{
    public class CtgOptionsView : UserControl
    {
        public CtgOptionsView()
        {
            var sounds = new ComboBox();
            sounds.SetBinding(ItemsControl.ItemsSourceProperty, nameof(CtgOptions_VM.SynchSounds));
            sounds.SetBinding(Selector.SelectedItemProperty, new Binding(nameof(CtgOptions_VM.SelectedSynchSound)) { Mode = BindingMode.TwoWay });
            var enabled = new CheckBox { Content = "Synchronised sound" };
            enabled.SetBinding(ToggleButton.IsCheckedProperty, new Binding(nameof(CtgOptions_VM.IsSynchSoundEnabled)) { Mode = BindingMode.TwoWay });
            var panel = new StackPanel();
            panel.Children.Add(sounds);
            panel.Children.Add(enabled);
            Content = panel;
        }
    }
}
