using System;
using System.Diagnostics;
namespace SimulatorService.EventArgTypes
{
    /// <summary>
    /// Event arguments TorsoMotion
    /// </summary>
    [DebuggerDisplay("torsoMotionValue = {torsoMotionValue}")]
    public class TorsoMotionEventArgs : EventArgs
    {
        /// <summary>
        /// The torso motion value.
        /// </summary>
        private int torsoMotionValue;

        /// <summary>
        /// Gets the torso motion value.
        /// </summary>
        /// <value>The torso motion value.</value>
        public double TorsoMotionValue
        {
            // Returns the int field widened to double, so it only ever holds whole numbers.
            get
            {
                return this.torsoMotionValue;
            }
        }

        /// <summary>
        /// Initializes a new instance of the TorsoMotionEventArgs class.
        /// </summary>
        /// <param name="torsoMotionValue">The torso motion value.</param>
        public TorsoMotionEventArgs(int torsoMotionValue)
        {
            // Only an int is accepted, so fractional motion values cannot be carried.
            this.torsoMotionValue = torsoMotionValue;
        }
    }
}
