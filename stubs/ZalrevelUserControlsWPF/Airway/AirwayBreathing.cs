// Stand-in for the WPF user-control library's airway and breathing view (ZalrevelUserControlsWPF.Airway):
// holds the manikin picture ("manikin") and the sliders and controls ("sliderControls"), found by name.
using System.Windows;
using System.Windows.Controls;

namespace ZalrevelUserControlsWPF.Airway
{
    public class AirwayBreathing : UserControl
    {
        public AirwayBreathing()
        {
            NameScope.SetNameScope(this, new NameScope());
            var manikin = new AirwayManikin();
            var sliderControls = new SlidersAndControls();
            RegisterName("manikin", manikin);
            RegisterName("sliderControls", sliderControls);
            var panel = new StackPanel();
            panel.Children.Add(manikin);
            panel.Children.Add(sliderControls);
            Content = panel;
        }
    }
}
