// Stand-in for the WPF user-control library's INeedAttentionInterface (ZalrevelUserControlsWPF): a
// control that asks its pane for the user's attention.
using System;

namespace ZalrevelUserControlsWPF
{
    public interface INeedAttentionInterface
    {
        event EventHandler<NeedAttentionArgs> NeedAttention;
    }
}
