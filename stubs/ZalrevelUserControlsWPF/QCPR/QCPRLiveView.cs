// Stand-in for the WPF user-control library's QCPRLiveView (ZalrevelUserControlsWPF.QCPR): the view of
// the live CPR quality feedback, of a QCPRLiveViewModel, which holds no CPR data to show.
using System.Windows.Controls;

namespace ZalrevelUserControlsWPF.QCPR
{
    public class QCPRLiveView : UserControl
    {
    }
}
