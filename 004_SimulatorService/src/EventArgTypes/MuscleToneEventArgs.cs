/*
 * Carries the current muscle tone value, as a string, to event handlers; the constructor sets it
 * once and it is read-only afterwards.
 */
namespace SimulatorService.EventArgTypes
{
    public class MuscleToneEventArgs : System.EventArgs
    {
        private string currentMuscleToneValue;

        public string CurrentMuscleToneValue
        {
            get { return currentMuscleToneValue; }
        }

        public MuscleToneEventArgs(string currentMuscleToneValue)
        {
            this.currentMuscleToneValue = currentMuscleToneValue;
        }
    }
}
