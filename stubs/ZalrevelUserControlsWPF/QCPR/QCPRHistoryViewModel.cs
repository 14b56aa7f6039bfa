// Stand-in for the WPF user-control library's QCPRHistoryViewModel (ZalrevelUserControlsWPF.QCPR): the
// view model of the history of the CPR sessions. The stand-in has no CPR data to show; the pane presents it as its content.
namespace ZalrevelUserControlsWPF.QCPR
{
    public class QCPRHistoryViewModel
    {
    }
}
