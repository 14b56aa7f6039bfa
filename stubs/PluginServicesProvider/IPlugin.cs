// Stand-in for the plugin services provider's IPlugin (PluginServicesProvider): an add-in that the
// host creates once, sets up on the simulator's parameters and closes, and whose content it docks.
namespace PluginServicesProvider
{
    public interface IPlugin
    {
        string DisplayName { get; }
        object Content { get; }
        void Create();
        void SetupParameters();
        void PrepareToClose();
    }
}
