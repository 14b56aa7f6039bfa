// Stand-in for the WPF user-control library's QCPRLiveViewModel (ZalrevelUserControlsWPF.QCPR): the
// view model of live CPR quality feedback. The stand-in has no CPR data to show; the pane presents it as its content.
namespace ZalrevelUserControlsWPF.QCPR
{
    public class QCPRLiveViewModel
    {
    }
}
