/*
 * Holds one pulse submenu choice. Changes to Header and IsEnabled are announced through
 * INotifyPropertyChanged, while Tag and the pulse site in PulseType are plain properties with no
 * change notification.
 */
using static Zalrevel.ScenarioFileLib.Enumerations;
using System.ComponentModel;
namespace SimulatorService.Circulation
{
    /// <summary>
    /// Represents a submenu item (e.g. Strong, Weak, etc.) for pulses.
    /// </summary>
    public class PulseSubMenuItem : INotifyPropertyChanged
    {
        private string header;
        public string Header
        {
            get { return header; }
            set
            {
                if (header != value)
                {
                    header = value;
                    OnPropertyChanged(nameof(Header));
                }
            }
        }
        public string Tag { get; set; }

        private bool isEnabled;
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                // Only a real transition, such as false to true, fires PropertyChanged, so
                // reassigning the same value leaves bound views untouched.
                if (isEnabled != value)
                {
                    isEnabled = value;
                    OnPropertyChanged(nameof(IsEnabled));
                }
            }
        }

        /// <summary>
        /// This is an auto-property, so changing it raises no PropertyChanged and a bound view will
        /// not see the new site.
        /// </summary>
        public AllResponsesEnum PulseType { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
    //  End Of PulseSubMenuItem
}
