// Stand-in for the host's Global library: the main window's GUI lock, which the panes read.
namespace Global
{
    public static class MainWindowLib
    {
        public static bool IsGUILocked { get; set; }
    }
}
