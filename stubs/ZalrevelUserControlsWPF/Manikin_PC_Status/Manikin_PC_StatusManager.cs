// Stand-in for the WPF user-control library's Manikin_PC_StatusManager
// (ZalrevelUserControlsWPF.Manikin_PC_Status): polls, every two seconds until stopped, whether the
// simulator's parameters are reachable, whether the simulation is paused, and this PC's name and
// system; the status controls show what it finds.
using System;
using System.Windows.Threading;
using SimulatorApi;

namespace ZalrevelUserControlsWPF.Manikin_PC_Status
{
    public sealed class Manikin_PC_StatusManager
    {
        private DispatcherTimer poll;

        public static Manikin_PC_StatusManager Instance { get; } = new Manikin_PC_StatusManager();

        public event Action StatusChanged;

        public bool SimulatorConnected { get; private set; }
        public bool SimulationPaused { get; private set; }
        public string LocalPC { get; private set; } = "";

        private Manikin_PC_StatusManager()
        {
        }

        /// <summary>Starts the poll; the panes that share the manager may each call this.</summary>
        public void SetupParameters()
        {
            if (poll != null)
                return;
            poll = new DispatcherTimer { Interval = TimeSpan.FromSeconds(2) };
            poll.Tick += (s, e) => Poll();
            poll.Start();
            Poll();
        }

        public void StopClientInfoPoll()
        {
            poll?.Stop();
            poll = null;
        }

        private void Poll()
        {
            var parameters = SimulatorApi.SimulatorApi.Parameters;
            SimulatorConnected = parameters.Contains(ParameterName.PauseSimulation);
            SimulationPaused = SimulatorConnected && parameters.ReadBool(ParameterName.PauseSimulation);
            LocalPC = Environment.MachineName + "\n" + Environment.OSVersion;
            StatusChanged?.Invoke();
        }
    }
}
