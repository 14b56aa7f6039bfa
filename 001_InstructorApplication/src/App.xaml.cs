using System;
using System.Windows;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using ZalrevelUtil;

namespace InstructorApplication
{
    /// <summary>
    /// Starts the instructor application; an optional first argument names the session's manikin type.
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            if (e.Args.Length > 0)
                SessionManager.get().ManikinType = Enum.Parse<ManikinNameEnum>(e.Args[0], true);
            base.OnStartup(e);
        }
    }
}
