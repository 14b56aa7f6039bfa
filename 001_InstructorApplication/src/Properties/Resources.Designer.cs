using System.Globalization;
using System.Resources;

namespace InstructorApplication.Properties
{
    /// <summary>
    /// Typed access to Resources.resx: its resource manager and the entries the code reads by name.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("InstructorApplication.Properties.Resources", typeof(Resources).Assembly);
                return resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string PaneName_Circulation => ResourceManager.GetString("PaneName_Circulation", Culture);
        internal static string PaneName_CirculationMotion => ResourceManager.GetString("PaneName_CirculationMotion", Culture);
        internal static string TitlePauseText => ResourceManager.GetString("TitlePauseText", Culture);
        internal static string Error_PluginLoadFailFormat => ResourceManager.GetString("Error_PluginLoadFailFormat", Culture);
        internal static string Error_PluginLoadFailTextFormat => ResourceManager.GetString("Error_PluginLoadFailTextFormat", Culture);
        internal static System.Drawing.Bitmap DialogBackground => (System.Drawing.Bitmap)ResourceManager.GetObject("DialogBackground", Culture);
    }
}
