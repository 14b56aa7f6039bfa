// Stand-in for the WPF user-control library's QCPRHistoryView (ZalrevelUserControlsWPF.QCPR): the view of
// the history of the CPR sessions, of a QCPRHistoryViewModel, which holds no CPR data to show.
using System.Windows.Controls;

namespace ZalrevelUserControlsWPF.QCPR
{
    public class QCPRHistoryView : UserControl
    {
    }
}
