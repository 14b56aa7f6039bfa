using System;

namespace SimulatorService.EventArgTypes
{
    /// <summary>
    /// The event args for the CapillaryRefillTime event.
    /// </summary>
    public class CapillaryRefillTimeEventArgs : EventArgs
    {
        /// <summary>
        /// Fields are set only in the constructor, so the values are fixed once the event is
        /// raised.
        /// </summary>
        private bool _isEnabled;
        private double _refillTimeSternum;
        private double _refillTimeLeftHand;

        /// <summary>
        /// The IsEnabled parameter value. 
        /// </summary>
        public bool IsEnabled => _isEnabled;

        /// <summary>
        /// The CapillaryRefilTimeSternum parameter value. 
        /// </summary>
        public double CapillaryRefillTimeSternum => _refillTimeSternum;

        /// <summary>
        /// The CapillaryRefillTimeLeftHand parameter value. 
        /// </summary>
        public double CapillaryRefillTimeLeftHand => _refillTimeLeftHand;

        /// <summary>
        /// A class containing the event args for the CapillaryRefillTime event.
        /// </summary>
        /// <param name="isEnabled">IsEnabled parameter</param>
        /// <param name="capillaryRefillTimeSternum">CapillaryRefillTimeSternum parameter</param>
        /// <param name="capillaryRefillTimeLeftHand">CapillaryRefillTimeLeftHand parameter</param>
        public CapillaryRefillTimeEventArgs(bool isEnabled, double capillaryRefillTimeSternum,
            double capillaryRefillTimeLeftHand)
        {
            // Refill times are passed through unchanged; the constructor applies no range or unit
            // check.
            _isEnabled = isEnabled;
            _refillTimeSternum = capillaryRefillTimeSternum;
            _refillTimeLeftHand = capillaryRefillTimeLeftHand;
        }

    }
}
