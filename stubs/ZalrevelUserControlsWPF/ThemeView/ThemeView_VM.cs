// Stand-in for the WPF user-control library's ThemeView_VM (ZalrevelUserControlsWPF.ThemeView): the
// choice of a light or dark look for the main window. The choice is kept in a file in the user's
// application data, read at setup, applied when the session is ready or the manikin is known, and
// written by SaveTheme. It can't be changed while the session is paused.
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;

namespace ZalrevelUserControlsWPF.ThemeView
{
    public class ThemeView_VM : Base_VM
    {
        private static readonly string ThemeFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "InstructorApplication", "Theme.txt");
        private string selectedTheme = "Light";
        private bool isEnabled = true;

        public string[] Themes { get; } = { "Light", "Dark" };

        public string SelectedTheme
        {
            get => selectedTheme;
            set { selectedTheme = value; NotifyPropertyChanged(nameof(SelectedTheme)); }
        }

        public bool IsEnabled
        {
            get => isEnabled;
            private set { isEnabled = value; NotifyPropertyChanged(nameof(IsEnabled)); }
        }

        public override void SetupParameters()
        {
            if (File.Exists(ThemeFile) && Array.IndexOf(Themes, File.ReadAllText(ThemeFile).Trim()) >= 0)
                SelectedTheme = File.ReadAllText(ThemeFile).Trim();
        }

        public void SessionReadyToStart()
        {
            Apply();
        }

        public void PauseChanged(bool paused)
        {
            IsEnabled = !paused;
        }

        public void UpdateGUIFromCapabilities()
        {
            Apply();
        }

        public void SaveTheme()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ThemeFile));
            File.WriteAllText(ThemeFile, SelectedTheme);
            Apply();
        }

        private void Apply()
        {
            var window = Application.Current?.MainWindow;
            if (window != null)
                window.Background = SelectedTheme == "Dark" ? Brushes.DimGray : Brushes.White;
        }
    }
}
