// Stand-in for the WPF user-control library's SizeConstraintsAlerter (ZalrevelUserControlsWPF.Controls):
// hosts any content and reports (container size, content size) when the content needs more room
// than it is given.
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZalrevelUserControlsWPF.Controls
{
    public class SizeConstraintsAlerter : ContentControl
    {
        private readonly Action<Size, Size> onSizeChange;

        public SizeConstraintsAlerter(object content, Action<Size, Size> onSizeChange)
        {
            Content = content;
            this.onSizeChange = onSizeChange;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            var wanted = base.MeasureOverride(new Size(double.PositiveInfinity, double.PositiveInfinity));
            if (wanted.Width > constraint.Width || wanted.Height > constraint.Height)
                onSizeChange?.Invoke(constraint, wanted);
            return base.MeasureOverride(constraint);
        }
    }
}
