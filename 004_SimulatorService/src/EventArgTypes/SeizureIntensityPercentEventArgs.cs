using System;
using System.Diagnostics;

namespace SimulatorService.EventArgTypes
{
    /// <summary>
    /// Event arguments for seizure intensity
    /// </summary>
    [DebuggerDisplay("CurrentSeizureIntensity_Percent = {currentSeizureIntensity_Percent}")]
    public class SeizureIntensityPercentEventArgs : EventArgs
    {
        /// <summary>
        /// The current seizure intensity in percent.
        /// </summary>
        private int currentSeizureIntensity_Percent;

        /// <summary>
        /// Gets the current seizure intensity in percent.
        /// </summary>
        /// <value>The current seizure intensity in percent.</value>
        public int CurrentSeizureIntensity_Percent
        {
            get
            {
                return this.currentSeizureIntensity_Percent;
            }
        }

        /// <summary>
        /// Initializes a new instance of the SeizureIntensityPercentEventArgs class.
        /// </summary>
        public SeizureIntensityPercentEventArgs(int currentSeizureIntensity_Percent)
        {
            // Stored as given; nothing here clamps the value to 0-100.
            this.currentSeizureIntensity_Percent = currentSeizureIntensity_Percent;
        }
    }
}
