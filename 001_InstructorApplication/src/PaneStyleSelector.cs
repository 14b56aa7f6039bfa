using System.Windows;
using System.Windows.Controls;

namespace InstructorApplication
{
    /// <summary>
    /// StyleSelector for the docking panes.
    /// </summary>
    internal class PaneStyleSelector : StyleSelector
    {
        /// <summary>
        /// The style for items inheriting from the PaneBase class.
        /// </summary>
        public Style PaneStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            // Only PaneBase items get PaneStyle; everything else falls back to the default
            // selection.
            if (item is PaneBase)
                return this.PaneStyle;

            return base.SelectStyle(item, container);
        }
    }
}
