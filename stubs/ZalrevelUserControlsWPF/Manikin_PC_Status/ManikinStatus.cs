// Stand-in for the WPF user-control library's ManikinStatus (ZalrevelUserControlsWPF.Manikin_PC_Status):
// shows whether the manikin's simulator is reachable and running; while it is not reachable it keeps
// asking for attention, even when its pane is selected, and clears that once it is back.
using System;
using System.Windows.Controls;

namespace ZalrevelUserControlsWPF.Manikin_PC_Status
{
    public class ManikinStatus : UserControl, INeedAttentionInterface
    {
        private readonly TextBlock text = new TextBlock();
        private bool? connected;

        public event EventHandler<NeedAttentionArgs> NeedAttention;

        public ManikinStatus()
        {
            Content = text;
            Manikin_PC_StatusManager.Instance.StatusChanged += ShowStatus;
        }

        private void ShowStatus()
        {
            var manager = Manikin_PC_StatusManager.Instance;
            text.Text = !manager.SimulatorConnected ? "Manikin: not reachable" : "Manikin: " + (manager.SimulationPaused ? "paused" : "running");
            if (connected != manager.SimulatorConnected)
                NeedAttention?.Invoke(this, new NeedAttentionArgs { ClearAttention = manager.SimulatorConnected, SetPropertyEvenIfSelected = !manager.SimulatorConnected });
            connected = manager.SimulatorConnected;
        }
    }
}
