// Stand-in for the plugin services provider's PluginManager (PluginServicesProvider): loads the add-ins
// of a folder and keeps the register of add-ins that failed and are disabled
// (%LOCALAPPDATA%/InstructorApplication/DisabledPlugins.txt, a type name a line).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace PluginServicesProvider
{
    public static class PluginManager
    {
        private static readonly string disabledPluginsFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "InstructorApplication", "DisabledPlugins.txt");

        public static void AddDisabledPlugin(IPlugin plugin)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(disabledPluginsFile));
            File.AppendAllLines(disabledPluginsFile, new[] { plugin.GetType().FullName });
        }

        /// <summary>
        /// Creates one of each IPlugin type in the folder's assemblies that is not disabled, by type
        /// name; no folder, no add-ins.
        /// </summary>
        public static IDictionary<string, IPlugin> LoadPlugins(string folder)
        {
            var disabled = File.Exists(disabledPluginsFile) ? File.ReadAllLines(disabledPluginsFile) : Array.Empty<string>();
            var plugins = new Dictionary<string, IPlugin>();
            if (!Directory.Exists(folder))
                return plugins;
            foreach (var file in Directory.GetFiles(folder, "*.dll"))
            {
                foreach (var type in Assembly.LoadFrom(file).GetExportedTypes())
                {
                    if (typeof(IPlugin).IsAssignableFrom(type) && !type.IsAbstract && !disabled.Contains(type.FullName))
                        plugins.Add(type.FullName, (IPlugin)Activator.CreateInstance(type));
                }
            }
            return plugins;
        }
    }
}
