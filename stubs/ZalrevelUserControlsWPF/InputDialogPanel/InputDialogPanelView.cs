// Stand-in for the WPF user-control library's InputDialogPanelView (ZalrevelUserControlsWPF.InputDialogPanel):
// the panel where input dialogs are shown; it follows the pane's visibility and the session's pause.
using System.Windows;
using System.Windows.Controls;

namespace ZalrevelUserControlsWPF.InputDialogPanel
{
    public class InputDialogPanelView : UserControl, IGenericWPFUserControl
    {
        public InputDialogPanelView()
        {
            Content = new StackPanel();
        }

        public void VisibilityChanged(bool isVisible)
        {
            Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        public void SetupParameters()
        {
        }

        public void SetPaused(bool paused)
        {
            IsEnabled = !paused;
        }

        public void PrepareToClose()
        {
        }

        public void UpdateGUIFromCapabilities()
        {
        }
    }
}
