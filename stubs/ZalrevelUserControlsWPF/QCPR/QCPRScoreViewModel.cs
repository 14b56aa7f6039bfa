// Stand-in for the WPF user-control library's QCPRScoreViewModel (ZalrevelUserControlsWPF.QCPR): the
// view model of the CPR score. The stand-in has no CPR data to show; the pane presents it as its content.
namespace ZalrevelUserControlsWPF.QCPR
{
    public class QCPRScoreViewModel
    {
    }
}
