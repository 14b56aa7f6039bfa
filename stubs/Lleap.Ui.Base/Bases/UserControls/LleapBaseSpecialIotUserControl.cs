// Stand-in for the UI base library's user control base (Lleap.Ui.Base.Bases.UserControls): a WPF
// UserControl whose views route their clicks to LocalClickEventHandler.
using System.Windows;
using System.Windows.Controls;

namespace Lleap.Ui.Base.Bases.UserControls
{
    public class LleapBaseSpecialIotUserControl : UserControl
    {
        /// <summary>
        /// The click is handled by this control, so it does not go on to the elements around it.
        /// </summary>
        protected void LocalClickEventHandler(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
    }
}
