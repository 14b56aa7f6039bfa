/*
 * Sets docking behaviour for anchorable panes just before they are inserted: each one can hide,
 * close and float, but it cannot auto-hide. Both Before methods return false, so the docking
 * library still places the pane itself, and the After methods do nothing.
 */
using Xceed.Wpf.AvalonDock.Layout;

namespace InstructorApplication
{
  internal class LayoutInitializer : ILayoutUpdateStrategy
  {

    #region ILayoutUpdateStrategy Members

    public bool BeforeInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableToShow, ILayoutContainer destinationContainer)
    {
      anchorableToShow.CanAutoHide = false;
      anchorableToShow.CanHide = true;
      anchorableToShow.CanClose = true;
      anchorableToShow.CanFloat = true;
      return false;
    }

    public void AfterInsertAnchorable(LayoutRoot layout, LayoutAnchorable anchorableShown)
    {
    }

    public bool BeforeInsertDocument(LayoutRoot layout, LayoutDocument anchorableToShow, ILayoutContainer destinationContainer)
    {
      return false;
    }

    public void AfterInsertDocument(LayoutRoot layout, LayoutDocument anchorableShown)
    {
    }
    #endregion

  }
}
