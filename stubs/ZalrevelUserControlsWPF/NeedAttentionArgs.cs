// Stand-in for the WPF user-control library's NeedAttentionArgs (ZalrevelUserControlsWPF): what a
// control asks of its pane's attention flag.
using System;

namespace ZalrevelUserControlsWPF
{
    public class NeedAttentionArgs : EventArgs
    {
        public bool ClearAttention { get; set; }
        public bool SetPropertyEvenIfSelected { get; set; }
    }
}
