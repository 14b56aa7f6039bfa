// Stand-in for the WinForms user-control library's KeyboardLib (ZalrevelUserControls): drops the key
// messages of the next moments, so that keys which closed a dialog do not reach the window behind it.
using System;
using System.Windows.Forms;

namespace ZalrevelUserControls
{
    public static class KeyboardLib
    {
        private const int WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_CHAR = 0x102;
        private static long ignoreUntil;
        private static bool filterAdded;

        public static void IgnoreNextKeys()
        {
            ignoreUntil = Environment.TickCount64 + 300;
            if (!filterAdded)
            {
                Application.AddMessageFilter(new KeyFilter());
                filterAdded = true;
            }
        }

        private sealed class KeyFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                return (m.Msg == WM_KEYDOWN || m.Msg == WM_KEYUP || m.Msg == WM_CHAR) && Environment.TickCount64 < ignoreUntil;
            }
        }
    }
}
