// Stand-in for the WPF user-control library's value event view model (ZalrevelUserControlsWPF.EventViews):
// an event that the instructor confirms in a dialog before it is registered.
using System;
using System.Xml.Linq;

namespace ZalrevelUserControlsWPF.EventViews
{
    public class ValueEvent_VM : Event_VM
    {
        /// <summary>False for an event the instructor cannot change (UserChangeable="false").</summary>
        public bool IsUserChangeable { get; } = true;

        /// <summary>The dialog's answer: true when confirmed, false when cancelled, null while open.</summary>
        public bool? Result { get; set; }

        public event Func<bool> RequestClose;

        protected ValueEvent_VM()
        {
        }

        public ValueEvent_VM(XElement element) : base(element)
        {
            IsUserChangeable = (bool?)element.Attribute("UserChangeable") ?? true;
        }

        public void SetupParameters()
        {
            Result = null;
        }

        /// <summary>Answers the dialog and asks its owner to close it.</summary>
        public void Close(bool ok)
        {
            Result = ok;
            RequestClose?.Invoke();
        }
    }
}
