// Stand-in for the program start library's StartupLib (Zalrevel.Startup): how the program was
// started. The switch /directLinkBox on the command line tells that the PC is connected directly to
// the simulator's link box.
using System;
using System.Linq;

namespace Zalrevel.Startup
{
    public static class StartupLib
    {
        public static bool IsConnectedDirectlyToSimPadLinkBox =>
            Environment.GetCommandLineArgs().Any(arg => string.Equals(arg, "/directLinkBox", StringComparison.OrdinalIgnoreCase));
    }
}
