using System.Resources;

namespace InstructorApplication.Properties
{
    /// <summary>
    /// Typed access to Resources.resx: its resource manager and the entries the code reads by name.
    /// </summary>
    internal static class Resources
    {
        internal static ResourceManager ResourceManager { get; } = new ResourceManager("InstructorApplication.Properties.Resources", typeof(Resources).Assembly);

        internal static string PaneName_Circulation => ResourceManager.GetString("PaneName_Circulation");
        internal static string PaneName_CirculationMotion => ResourceManager.GetString("PaneName_CirculationMotion");
        internal static string TitlePauseText => ResourceManager.GetString("TitlePauseText");
        internal static string Error_PluginLoadFailFormat => ResourceManager.GetString("Error_PluginLoadFailFormat");
        internal static string Error_PluginLoadFailTextFormat => ResourceManager.GetString("Error_PluginLoadFailTextFormat");
        internal static System.Drawing.Bitmap DialogBackground => (System.Drawing.Bitmap)ResourceManager.GetObject("DialogBackground");
    }
}
