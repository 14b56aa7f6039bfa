// Stand-in for the WPF user-control library's Base_VM (ZalrevelUserControlsWPF): the base of its view
// models, which the views bind to.
using System.ComponentModel;

namespace ZalrevelUserControlsWPF
{
    public abstract class Base_VM : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public abstract void SetupParameters();

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
