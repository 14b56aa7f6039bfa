// Stand-in for the WPF user-control library's LocalPCStatus (ZalrevelUserControlsWPF.Manikin_PC_Status):
// shows this PC's state as the status manager polls it.
using System.Windows.Controls;

namespace ZalrevelUserControlsWPF.Manikin_PC_Status
{
    public class LocalPCStatus : UserControl
    {
        public LocalPCStatus()
        {
            var text = new TextBlock();
            Content = text;
            Manikin_PC_StatusManager.Instance.StatusChanged += () => text.Text = Manikin_PC_StatusManager.Instance.LocalPC;
        }
    }
}
