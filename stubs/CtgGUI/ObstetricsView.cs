// Stand-in for the CTG library's ObstetricsView (CtgGUI): the view of an Obstetrics_VM, which holds
// nothing to show.
using System.Windows.Controls;

namespace CtgGUI
{
    public class ObstetricsView : UserControl
    {
    }
}
