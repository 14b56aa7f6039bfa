namespace SimulatorService.EventArgTypes
{
    using System;
    using System.Diagnostics;
    using static Zalrevel.ScenarioFileLib.Enumerations;
    /// <summary>
    /// Event arguments for uterus tone
    /// </summary>
    [DebuggerDisplay("UterusTone = {UterusTone}, UterusActualTone = {UterusActualTone}")]
    public class UterusEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the uterus massage response.
        /// </summary>
        /// <value>The uterus massage response.</value>
        public UterusMassageResponseEnum UterusMassageResponse
        {
            // Unlike the other event args, these properties have public setters, so a handler can
            // change the values that later handlers see.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets uterus tone.
        /// </summary>
        /// <value>The uterus tone.</value>
        public int UterusTone
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the actual uterus tone.
        /// </summary>
        /// <value>
        /// The actual uterus tone.
        /// </value>
        public int UterusActualTone
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UterusEventArgs"/> class.
        /// </summary>
        /// <param name="uterusMassageResponse">The uterus massage response.</param>
        /// <param name="uterusTone">The uterus tone.</param>
        /// <param name="uterusActualTone">The actual uterus tone.</param>
        public UterusEventArgs(UterusMassageResponseEnum uterusMassageResponse, int uterusTone, int uterusActualTone)
        {
            // The tone and the actual tone are stored separately and are not checked against each
            // other.
            this.UterusMassageResponse = uterusMassageResponse;
            this.UterusTone = uterusTone;
            this.UterusActualTone = uterusActualTone;
        }
    }
}
