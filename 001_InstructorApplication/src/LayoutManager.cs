using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout.Serialization;

namespace InstructorApplication
{
    /// <summary>
    /// Loads saved window layouts into the docking manager: a scenario's layout by its full path, or a
    /// user layout by name from the user layout folder (file name.xml).
    /// </summary>
    class LayoutManager
    {
        private readonly DockingManager dockingManager;
        private readonly string userLayoutFolder;

        public LayoutManager(DockingManager dockingManager, string userLayoutFolder)
        {
            this.dockingManager = dockingManager;
            this.userLayoutFolder = userLayoutFolder;
        }

        public IEnumerable<string> GetUserLayoutNames()
        {
            if (!Directory.Exists(userLayoutFolder))
                return Enumerable.Empty<string>();
            return Directory.GetFiles(userLayoutFolder, "*.xml").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n);
        }

        public void LoadScenarioLayout(string fullPath)
        {
            new XmlLayoutSerializer(dockingManager).Deserialize(fullPath);
        }

        public void LoadUserLayout(string name)
        {
            LoadScenarioLayout(Path.Combine(userLayoutFolder, name + ".xml"));
        }
    }
}
