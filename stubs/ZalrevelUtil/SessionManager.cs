// Stand-in for the util library's SessionManager (ZalrevelUtil): holds the running session's manikin
// type, which the host sets when the session starts; names the application's parameter lists and copies
// the monitor layouts to the server.
using System;
using System.IO;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;

namespace ZalrevelUtil
{
    public class SessionManager
    {
        private static readonly SessionManager instance = new SessionManager();

        public static SessionManager get()
        {
            return instance;
        }

        public ManikinNameEnum ManikinType { get; set; }

        /// <summary>
        /// The name of the parameter list that this application works on for the given base list; the
        /// instructor application works on the base list itself.
        /// </summary>
        public static string GetApplicationParameterListName(string name)
        {
            return name;
        }

        /// <summary>
        /// Copies the monitor layout files of the directory to the simulator server's layout folder
        /// (the stand-in server runs on this machine: LocalApplicationData/SimulatorServer/Layouts).
        /// </summary>
        public void copyLayoutsToServer(string directory)
        {
            var serverDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SimulatorServer", "Layouts");
            Directory.CreateDirectory(serverDirectory);
            foreach (var file in Directory.GetFiles(directory))
                File.Copy(file, Path.Combine(serverDirectory, Path.GetFileName(file)), true);
        }
    }
}
