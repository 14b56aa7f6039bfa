using SimulatorApi;
using SimulatorService.Events;
using SimulatorService.EventArgTypes;


namespace SimulatorService
{
    /// <summary>
    /// Wraps the uterus parameters behind typed getters and setters and turns changes to any of the
    /// three into one UterusChanged event carrying a fresh snapshot.
    /// </summary>
    public class UterusService
    {
        private readonly ISimulatorParameters _params;

        /**
        * UterusChanged eventname and event arguments.
        */
        public event EventListener<UterusEventArgs> UterusChanged;

        /**
        * Get PregnantUterusTone states from PregnantUterusTone parameters.
        *
        */
        public int PregnantUterusTone
        {
            get
            {
                // An unset tone reads as 100 rather than 0, so listeners never see a missing value
                // as a slack uterus.
                return _params.IsNull(ParameterName.PregnantUterusTone)
                    ? 100
                    : _params.ReadInt(ParameterName.PregnantUterusTone);
            }
        }

        /**
         * Get UterusActualTone states from PregnantActualUterusTone parameters.
         *
         */
        public int UterusActualTone
        {
            get
            {
                // Falls back to 100 like PregnantUterusTone, so both tones agree when neither has
                // been written.
                return _params.IsNull(ParameterName.PregnantActualUterusTone)
                    ? 100
                    : _params.ReadInt(ParameterName.PregnantActualUterusTone);
            }
        }

        /**
         * Get UterusMassageResponse states from PregnantUterusMassageResponse parameters.
         *
         */
        public string UterusMassageResponseString
        {
            get { return _params.ReadString(ParameterName.PregnantUterusMassageResponse); }
        }

        /**
         * Get UterusMassageResponse states from PregnantUterusMassageResponse parameters.
         *
         */
        public Zalrevel.ScenarioFileLib.Enumerations.UterusMassageResponseEnum UterusMassageResponse
        {
            get
            {
                // Read once so the null-or-empty test and the conversion act on the same string.
                var val = UterusMassageResponseString;
                // Null or empty maps to the enum's zero value instead of reaching the converter.
                return string.IsNullOrEmpty(val)
                    ? 0
                    : Zalrevel.ScenarioFileLib.Enumerations.UterusMassageResponseEnumFromString(val);
            }
        }

        /// <summary>
        /// Binds to the shared SimulatorApi parameter store; use the other constructor to supply a
        /// different store.
        /// </summary>
        public UterusService()
            : this(SimulatorApi.SimulatorApi.Parameters) { }

        public UterusService(ISimulatorParameters parameters)
        {
            _params = parameters;
        }

        /**
        * Initialize the subsciption to UterusChanged parameters.
        *
        */
        public void Initialize()
        {
            // Must run before UterusChanged can fire on parameter changes; calling it twice
            // subscribes each handler twice and doubles every event.
            Subscribe();
        }

        /**
        * Subscribe to UterusChanged parameters.
        *
        */
        private void Subscribe()
        {
            // All three parameters share one handler, so a change to any of them sends the full
            // current state, not just the field that changed.
            _params.Subscribe(ParameterName.PregnantUterusTone, OnUterusChanged);
            _params.Subscribe(ParameterName.PregnantActualUterusTone, OnUterusChanged);
            _params.Subscribe(ParameterName.PregnantUterusMassageResponse, OnUterusChanged);
        }

        /**
        * Write the PregnantUterusTone states to PregnantUterusTone parameters.
        *
        */
        public void SetUterusTone(int tone)
        {
            // No range check here; whatever is written is read back as is by PregnantUterusTone.
            _params.Write(ParameterName.PregnantUterusTone, tone);
        }

        /**
        * Write the UterusMassageResponse states to PregnantUterusMassageResponse parameters.
        *
        */
        public void SetUterusMassageResponse(string response)
        {
            _params.Write(ParameterName.PregnantUterusMassageResponse, response);
        }

        /**
        * Write the UterusMassageResponse states to PregnantUterusMassageResponse parameters.
        *
        */
        public void SetUterusMassageResponse(Zalrevel.ScenarioFileLib.Enumerations.UterusMassageResponseEnum response)
        {
            // Stored as its string form, so UterusMassageResponseString and this enum setter write
            // the same parameter and either getter reads it.
            _params.Write(ParameterName.PregnantUterusMassageResponse, Zalrevel.ScenarioFileLib.Enumerations.UterusMassageResponseEnumToString(response));
        }

        /**
        * Event invoked when the UterusChanged parameters are changed.
        *
        */
        private void OnUterusChanged(object sender, System.EventArgs args)
        {
            // The snapshot is built only when there is a subscriber, and it reads every value
            // fresh at the moment of the change.
            UterusChanged?.Invoke(GetCurrentUterusValues());
        }

        /// <summary>
        /// Read the current parameters and raise the UterusChanged event
        /// </summary>
        /// <remarks>
        /// If the event, or one of it's handlers fails, an exception will be raised.
        /// </remarks>
        public void TriggerEventsWithInitialState()
        {
            // Same effect as RefreshUterusState; lets a new subscriber get the current state
            // without waiting for a change.
            OnUterusChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Read the current parameters and raise the UterusChanged event
        /// </summary>
        /// <remarks>
        /// If the event, or one of it's handlers fails, an exception will be raised.
        /// </remarks>
        public void RefreshUterusState()
        {
            OnUterusChanged(this, System.EventArgs.Empty);
        }

        /**
         * Construct the the UterusChanged eventargs from the UterusChanged parameters.
         *
         */
        private UterusEventArgs GetCurrentUterusValues()
        {
            // Argument order must match the UterusEventArgs constructor: response, then target
            // tone, then actual tone.
            return new UterusEventArgs(
                UterusMassageResponse,
                PregnantUterusTone,
                UterusActualTone);
        }
    }
}
