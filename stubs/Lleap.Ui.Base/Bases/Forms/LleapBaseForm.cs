// Stand-in for the UI base library's WinForms form base (Lleap.Ui.Base.Bases.Forms): a plain Form built
// with the event hub service, which the stand-in does not use.
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Lleap.Ui.Base.Bases.Forms
{
    public class LleapBaseForm : Form
    {
        public LleapBaseForm(LleapEventHubHandlerService eventHubService)
        {
        }
    }
}
