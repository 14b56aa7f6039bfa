/*
 * Picks a data template per pane item, checking IWinFormsPane, then IPaneContent, then PaneBase.
 * The order matters: a PaneBase that implements IPaneContent, such as EventsViewPane, gets
 * ContentPresenterTemplate instead of PaneViewTemplate.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstructorApplication
{
    internal class PaneTemplateSelector : DataTemplateSelector
    {
        public PaneTemplateSelector()
        {
        }

        public DataTemplate ContentPresenterTemplate { get; set; }
        public DataTemplate WinFormsPaneTemplate { get; set; }
        public DataTemplate PaneViewTemplate { get; set; }


        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is IWinFormsPane)
                return this.WinFormsPaneTemplate;

            if (item is IPaneContent)
                return ContentPresenterTemplate;

            if (item is PaneBase)
                return this.PaneViewTemplate;

            return base.SelectTemplate(item, container);
        }
    }
}
