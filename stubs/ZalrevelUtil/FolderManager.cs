// Stand-in for the util library's FolderManager (ZalrevelUtil): the application's local folders.
using System;
using System.IO;

namespace ZalrevelUtil
{
    public class FolderManager
    {
        private static readonly FolderManager instance = new FolderManager();

        public static FolderManager Get()
        {
            return instance;
        }

        /// <summary>The local folder of the patient monitor's files (setups and layouts).</summary>
        public string GetLocalMonitorFileDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "InstructorApplication", "PatientMonitor");
        }
    }
}
