// Stand-in for the UI base library's PropertyChangedBase (Lleap.Ui.Base): INotifyPropertyChanged with
// notifications by name or by property expression.
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Lleap.Ui.Base.Bases
{
    public class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected void NotifyPropertyChanged<T>(Expression<Func<T>> property)
        {
            NotifyPropertyChanged(((MemberExpression)property.Body).Member.Name);
        }
    }
}
