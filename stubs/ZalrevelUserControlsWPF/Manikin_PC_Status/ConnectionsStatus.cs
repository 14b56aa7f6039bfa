// Stand-in for the WPF user-control library's ConnectionsStatus (ZalrevelUserControlsWPF.Manikin_PC_Status):
// shows whether the simulator is connected, and asks for attention when that changes.
using System;
using System.Windows.Controls;

namespace ZalrevelUserControlsWPF.Manikin_PC_Status
{
    public class ConnectionsStatus : UserControl, INeedAttentionInterface
    {
        private readonly TextBlock text = new TextBlock();
        private bool? connected;

        public event EventHandler<NeedAttentionArgs> NeedAttention;

        public ConnectionsStatus()
        {
            Content = text;
            Manikin_PC_StatusManager.Instance.StatusChanged += ShowStatus;
        }

        private void ShowStatus()
        {
            var now = Manikin_PC_StatusManager.Instance.SimulatorConnected;
            text.Text = "Simulator: " + (now ? "connected" : "not connected");
            if (connected.HasValue && connected != now)
                NeedAttention?.Invoke(this, new NeedAttentionArgs());
            connected = now;
        }
    }
}
