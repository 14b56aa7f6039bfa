using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Forms.Integration;
using PluginServicesProvider;

namespace InstructorApplication
{
    /// <summary>
    /// The main window: the docking manager showing MainViewModel's panes and the add-ins of the
    /// Plugins folder beside the program, the Layouts menu and the GUI lock.
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly MainViewModel viewModel;

        public MainWindow()
        {
            InitializeComponent();
            var userLayoutFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "InstructorApplication", "Layouts");
            var plugins = PluginManager.LoadPlugins(Path.Combine(AppContext.BaseDirectory, "Plugins"));
            viewModel = new MainViewModel(dockingManager, userLayoutFolder, plugins);
            DataContext = viewModel;
            // Before the first layout, so that the pane templates find each pane's content.
            viewModel.Start();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            viewModel.PrepareToClose();
        }

        /// <summary>
        /// WindowsFormsHost.Child is not bindable, so the WinForms pane template hands it the pane's
        /// control here.
        /// </summary>
        private void WinFormsHost_Loaded(object sender, RoutedEventArgs e)
        {
            var host = (WindowsFormsHost)sender;
            if (host.Child == null && host.DataContext is IWinFormsPane pane)
                host.Child = pane.Control;
        }
    }
}
