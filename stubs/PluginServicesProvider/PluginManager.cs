// Stand-in for the plugin services provider's PluginManager (PluginServicesProvider): the register of
// add-ins that failed and are disabled.
using System.Collections.Generic;

namespace PluginServicesProvider
{
    public static class PluginManager
    {
        private static readonly List<IPlugin> disabledPlugins = new List<IPlugin>();

        public static void AddDisabledPlugin(IPlugin plugin)
        {
            lock (disabledPlugins)
            {
                if (!disabledPlugins.Contains(plugin))
                    disabledPlugins.Add(plugin);
            }
        }
    }
}
