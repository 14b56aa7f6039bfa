// Stand-in for the UI base library's WinForms form base (Lleap.Ui.Base.Bases.Forms): a Form that keeps
// the event hub service it is given.
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace Lleap.Ui.Base.Bases.Forms
{
    public class LleapBaseForm : Form
    {
        protected LleapEventHubHandlerService EventHubService { get; }

        public LleapBaseForm(LleapEventHubHandlerService eventHubService)
        {
            EventHubService = eventHubService;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
