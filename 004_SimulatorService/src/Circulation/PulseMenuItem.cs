/*
 * Holds one top-level pulse menu entry: a bindable Header, a free-form Tag and a collection of
 * PulseSubMenuItem children that a UI can bind to and observe.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace SimulatorService.Circulation
{
    /// <summary>
    /// Defines a root menu item for pulses (Heart, Neck, etc.) with Header and SubItems properties.
    /// </summary>
    public class PulseMenuItem : INotifyPropertyChanged
    {
        private string header;

        public string Header
        {
            get { return header; }
            set
            {
                // The event is raised only on a real change, so assigning the same text again
                // raises no PropertyChanged.
                if (header != value)
                {
                    header = value;
                    OnPropertyChanged(nameof(Header));
                }
            }
        }

        public string Tag { get; set; }

        public ObservableCollection<PulseSubMenuItem> SubItems { get; set; }

        public PulseMenuItem()
        {
            // SubItems is created here so it starts empty rather than null. Replacing it later
            // through the setter raises no notification.
            SubItems = new ObservableCollection<PulseSubMenuItem>();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
