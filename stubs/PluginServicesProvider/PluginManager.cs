// Stand-in for the plugin services provider's PluginManager (PluginServicesProvider): the register of
// add-ins that failed and are disabled.
using System.Collections.Generic;

namespace PluginServicesProvider
{
    public static class PluginManager
    {
        private static readonly HashSet<IPlugin> disabledPlugins = new HashSet<IPlugin>();

        public static void AddDisabledPlugin(IPlugin plugin)
        {
            disabledPlugins.Add(plugin);
        }
    }
}
