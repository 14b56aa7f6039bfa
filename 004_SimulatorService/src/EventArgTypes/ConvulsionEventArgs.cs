/*
 * Carries the current convulsion type string to event handlers; the constructor sets it once and
 * it is only read afterwards.
 */
namespace SimulatorService.EventArgTypes
{
    public class ConvulsionEventArgs : System.EventArgs
    {
        private string currentConvulsionType;

        public string CurrentConvulsionType
        {
            get { return currentConvulsionType; }
        }

        public ConvulsionEventArgs(string currentConvulsionType)
        {
            this.currentConvulsionType = currentConvulsionType;
        }
    }
}
