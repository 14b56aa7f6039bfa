// Stand-in for the WPF user-control library's QCPRScoreView (ZalrevelUserControlsWPF.QCPR): the view of
// the CPR score, of a QCPRScoreViewModel, which holds no CPR data to show.
using System.Windows.Controls;

namespace ZalrevelUserControlsWPF.QCPR
{
    public class QCPRScoreView : UserControl
    {
    }
}
