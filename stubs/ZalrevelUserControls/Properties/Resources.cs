// Stand-in for the WinForms user-control library's resource class (ZalrevelUserControls.Properties):
// the library's own texts, from Resources.resx beside it.
using System.Resources;

namespace ZalrevelUserControls.Properties
{
    public class Resources
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("ZalrevelUserControls.Properties.Resources", typeof(Resources).Assembly);
    }
}
