/*
 * Code-behind for the state view; it only builds the XAML content and forwards size changes to the
 * view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Threading;
using ZalrevelUserControlsPublic;
using Lleap.Ui.Base.Bases.UserControls;

namespace InstructorApplication
{
    /// <summary>
    /// Interaction logic for StateView.xaml
    /// </summary>
    public partial class StateView : LleapBaseSpecialIotUserControl
    {
        public StateView()
        {
            InitializeComponent();    
        }

        /// <summary>
        /// Expects the sender's DataContext to be a StateViewModel; the new width and height are
        /// passed with false as the first argument.
        /// </summary>
        private void Resize(object sender, SizeChangedEventArgs e)
        {
            ((sender as FrameworkElement).DataContext as StateViewModel).Resize(false, e.NewSize.Width, e.NewSize.Height);
        }
    }
}
