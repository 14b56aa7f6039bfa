using SimulatorApi;
using static Zalrevel.ScenarioFileLib.Enumerations;
using SimulatorService.Events;
using SimulatorService.EventArgTypes;
using System;

namespace SimulatorService
{
    /// <summary>
    /// Service for managing circulation and pulse-related functionality in the simulator.
    /// Handles heart rate, pulse monitoring, and circulation system interactions.
    /// </summary>
    public class CirculationService
    {
        private readonly ISimulatorParameters _params;
        private bool _isInitialized = false;

        #region Events

        /// <summary>
        /// Event raised when server pulse values change.
        /// </summary>
        public event EventListener<object, PulseEventArgs, PulseEventArgs> PulsesChanged;

        /// <summary>
        /// Event raised when server capillary refill time values change.
        /// </summary>
        public event EventListener<object, CapillaryRefillTimeEventArgs> CapillaryRefillChanged;

        /// <summary>
        /// Event raised when silence pulses update has changed.
        /// </summary>
        public event EventListener<bool> SilencePulsesUpdate;

        /// <summary>
        /// Event raised when pulse rules update has changed.
        /// </summary>
        public event EventListener<bool> PulseRulesUpdate;

        /// <summary>
        /// Event raised when heart rate changes.
        /// </summary>
        public event EventListener<double> HeartRateChanged;

        #endregion

        #region Raw Pulse Properties (string values from parameters)

        /// <summary>Central pulse value (string).</summary>
        public string PulseCentral => _params.ReadString(ParameterName.PulseCentral);
        /// <summary>Right leg pulse value (string).</summary>
        public string PulseRightLeg => _params.ReadString(ParameterName.PulseRightLeg);
        /// <summary>Left leg pulse value (string).</summary>
        public string PulseLeftLeg => _params.ReadString(ParameterName.PulseLeftLeg);
        /// <summary>Right foot pulse value (string).</summary>
        public string PulseRightFoot => _params.ReadString(ParameterName.PulseRightFoot);
        /// <summary>Left foot pulse value (string).</summary>
        public string PulseLeftFoot => _params.ReadString(ParameterName.PulseLeftFoot);
        /// <summary>Right arm pulse value (string).</summary>
        public string PulseRightArm => _params.ReadString(ParameterName.PulseRightArm);
        /// <summary>Left arm pulse value (string).</summary>
        public string PulseLeftArm => _params.ReadString(ParameterName.PulseLeftArm);
        /// <summary>Right hand pulse value (string).</summary>
        public string PulseRightHand => _params.ReadString(ParameterName.PulseRightHand);
        /// <summary>Left hand pulse value (string).</summary>
        public string PulseLeftHand => _params.ReadString(ParameterName.PulseLeftHand);
        /// <summary>Femoral pulse value (string).</summary>
        public string PulseFemoral => _params.ReadString(ParameterName.PulseFemoral);
        /// <summary>Neck pulse value (string).</summary>
        public string PulseNeck => _params.ReadString(ParameterName.PulseNeck);
        /// <summary>Umbilical pulse value (string).</summary>
        public string PulseUmbilical => _params.ReadString(ParameterName.PulseUmbilical);

        #endregion

        #region Enum Pulse Properties

        /// <summary>Returns the PulseEnum value of the central pulse.</summary>
        public PulseEnum PulseCentralEnum => ParsePulse(PulseCentral);
        /// <summary>Returns the PulseEnum value of the right leg pulse.</summary>
        public PulseEnum PulseRightLegEnum => ParsePulse(PulseRightLeg);
        /// <summary>Returns the PulseEnum value of the left leg pulse.</summary>
        public PulseEnum PulseLeftLegEnum => ParsePulse(PulseLeftLeg);
        /// <summary>Returns the PulseEnum value of the right foot pulse.</summary>
        public PulseEnum PulseRightFootEnum => ParsePulse(PulseRightFoot);
        /// <summary>Returns the PulseEnum value of the left foot pulse.</summary>
        public PulseEnum PulseLeftFootEnum => ParsePulse(PulseLeftFoot);
        /// <summary>Returns the PulseEnum value of the right arm pulse.</summary>
        public PulseEnum PulseRightArmEnum => ParsePulse(PulseRightArm);
        /// <summary>Returns the PulseEnum value of the left arm pulse.</summary>
        public PulseEnum PulseLeftArmEnum => ParsePulse(PulseLeftArm);
        /// <summary>Returns the PulseEnum value of the right hand pulse.</summary>
        public PulseEnum PulseRightHandEnum => ParsePulse(PulseRightHand);
        /// <summary>Returns the PulseEnum value of the left hand pulse.</summary>
        public PulseEnum PulseLeftHandEnum => ParsePulse(PulseLeftHand);
        /// <summary>Returns the PulseEnum value of the femoral pulse.</summary>
        public PulseEnum PulseFemoralEnum => ParsePulse(PulseFemoral);
        /// <summary>Returns the PulseEnum value of the neck pulse.</summary>
        public PulseEnum PulseNeckEnum => ParsePulse(PulseNeck);
        /// <summary>Returns the PulseEnum value of the umbilical pulse.</summary>
        public PulseEnum PulseUmbilicalEnum => ParsePulse(PulseUmbilical);

        #endregion

        #region Adjusted (Limited) Pulse Properties (string values)

        /// <summary>Adjusted central pulse (string).</summary>
        public string PulseCentralLimited => _params.ReadString(ParameterName.PulseCentralLimited);
        /// <summary>Adjusted right leg pulse (string).</summary>
        public string PulseRightLegLimited => _params.ReadString(ParameterName.PulseRightLegLimited);
        /// <summary>Adjusted left leg pulse (string).</summary>
        public string PulseLeftLegLimited => _params.ReadString(ParameterName.PulseLeftLegLimited);
        /// <summary>Adjusted right foot pulse (string).</summary>
        public string PulseRightFootLimited => _params.ReadString(ParameterName.PulseRightFootLimited);
        /// <summary>Adjusted left foot pulse (string).</summary>
        public string PulseLeftFootLimited => _params.ReadString(ParameterName.PulseLeftFootLimited);
        /// <summary>Adjusted right arm pulse (string).</summary>
        public string PulseRightArmLimited => _params.ReadString(ParameterName.PulseRightArmLimited);
        /// <summary>Adjusted left arm pulse (string).</summary>
        public string PulseLeftArmLimited => _params.ReadString(ParameterName.PulseLeftArmLimited);
        /// <summary>Adjusted right hand pulse (string).</summary>
        public string PulseRightHandLimited => _params.ReadString(ParameterName.PulseRightHandLimited);
        /// <summary>Adjusted left hand pulse (string).</summary>
        public string PulseLeftHandLimited => _params.ReadString(ParameterName.PulseLeftHandLimited);
        /// <summary>Adjusted femoral pulse (string).</summary>
        public string PulseFemoralLimited => _params.ReadString(ParameterName.PulseFemoralLimited);
        /// <summary>Adjusted neck pulse (string).</summary>
        public string PulseNeckLimited => _params.ReadString(ParameterName.PulseNeckLimited);
        /// <summary>Adjusted umbilical pulse (string).</summary>
        public string PulseUmbilicalLimited => _params.ReadString(ParameterName.PulseUmbilicalLimited);

        #endregion

        #region Adjusted Enum Pulse Properties

        /// <summary>Adjusted central pulse as PulseEnum.</summary>
        public PulseEnum PulseAdjustedCentral => ParsePulse(PulseCentralLimited);
        /// <summary>Adjusted right leg pulse as PulseEnum.</summary>
        public PulseEnum PulseAdjustedRightLeg => ParsePulse(PulseRightLegLimited);
        /// <summary>Adjusted left leg pulse as PulseEnum.</summary>
        public PulseEnum PulseAdjustedLeftLeg => ParsePulse(PulseLeftLegLimited);
        /// <summary>Adjusted right foot pulse as PulseEnum.</summary>
        public PulseEnum PulseAdjustedRightFoot => ParsePulse(PulseRightFootLimited);
        /// <summary>Adjusted left foot pulse as PulseEnum.</summary>
        public PulseEnum PulseAdjustedLeftFoot => ParsePulse(PulseLeftFootLimited);
        /// <summary>Adjusted right arm pulse as PulseEnum.</summary>
        public PulseEnum PulseAdjustedRightArm => ParsePulse(PulseRightArmLimited);
        /// <summary>Adjusted left arm pulse as PulseEnum.</summary>
        public PulseEnum PulseAdjustedLeftArm => ParsePulse(PulseLeftArmLimited);
        /// <summary>Adjusted right hand pulse as PulseEnum.</summary>
        public PulseEnum PulseAdjustedRightHand => ParsePulse(PulseRightHandLimited);
        /// <summary>Adjusted left hand pulse as PulseEnum.</summary>
        public PulseEnum PulseAdjustedLeftHand => ParsePulse(PulseLeftHandLimited);
        /// <summary>Adjusted femoral pulse as PulseEnum.</summary>
        public PulseEnum PulseAdjustedFemoral => ParsePulse(PulseFemoralLimited);
        /// <summary>Adjusted neck pulse as PulseEnum.</summary>
        public PulseEnum PulseAdjustedNeck => ParsePulse(PulseNeckLimited);
        /// <summary>Adjusted umbilical pulse as PulseEnum.</summary>
        public PulseEnum PulseAdjustedUmbilical => ParsePulse(PulseUmbilicalLimited);

        #endregion

        #region Boolean Properties

        /// <summary>Whether silence pulses mode is enabled.</summary>
        public bool PulseSilence => _params.ReadBool(ParameterName.PulseSilence);
        /// <summary>Whether pulse rules are enabled.</summary>
        public bool PulseRulesEnabled => _params.ReadBool(ParameterName.PulseRulesEnabled);
        /// <summary>Whether capillary refill time is enabled.</summary>
        public bool CapillaryRefillTimeEnabled => _params.ReadBool(ParameterName.CapillaryRefillTimeEnabled);
        /// <summary>Capillary refill time for sternum, in seconds.</summary>
        public double CapillaryRefillTimeSternum => _params.ReadDouble(ParameterName.CapillaryRefillTimeSternumSeconds);
        /// <summary>Capillary refill time for left hand, in seconds.</summary>
        public double CapillaryRefillTimeLeftHand => _params.ReadDouble(ParameterName.CapillaryRefillTimeLeftHandSeconds);
        /// <summary>Heart rate as a double (bpm).</summary>
        public double HeartRate => _params.ReadDouble(ParameterName.HeartRateModel);

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new CirculationService using SimulatorApi.Parameters.
        /// </summary>
        public CirculationService()
        {
            // Binds to the shared SimulatorApi parameters instance, so every service made this way
            // reads and writes the same values.
            _params = SimulatorApi.SimulatorApi.Parameters;
        }

        /// <summary>
        /// Creates a new CirculationService using a specific parameters instance.
        /// </summary>
        /// <param name="parameters">Custom parameters instance.</param>
        public CirculationService(ISimulatorParameters parameters)
        {
            // The given instance is stored as is; a null here surfaces only later, on the first
            // read, write or Initialize call.
            _params = parameters;
        }

        #endregion

        #region Initialization and Subscription

        /// <summary>
        /// Initializes the service and subscribes to parameter updates.
        /// </summary>
        public void Initialize()
        {
            // Guards against a second call subscribing every handler again, which would make each
            // update raise every event twice. The flag is set before subscribing, so a Subscribe
            // that throws part way still leaves the service marked as initialized and a retry does
            // nothing.
            if (_isInitialized) return;
            _isInitialized = true;
            Subscribe();
        }

        /// <summary>
        /// Registers the handlers with the parameter source. It is only reached through Initialize,
        /// so events fire only after Initialize has been called.
        /// </summary>
        private void Subscribe()
        {
            // Subscribe to all pulse server parameters
            _params.Subscribe(ParameterName.PulseCentral, OnPulsesChanged, EventType.OnUpdate, false);
            // Every raw and adjusted pulse site routes to the same handler. A site added to the
            // properties and to GetCurrentPulses or GetCurrentAdjustedPulses must also be
            // subscribed here, or changes to it raise no event until some other pulse changes.
            _params.Subscribe(ParameterName.PulseRightLeg, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseLeftLeg, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseRightFoot, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseLeftFoot, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseRightArm, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseLeftArm, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseRightHand, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseLeftHand, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseFemoral, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseNeck, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseUmbilical, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseCentralLimited, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseRightLegLimited, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseLeftLegLimited, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseRightFootLimited, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseLeftFootLimited, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseRightArmLimited, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseLeftArmLimited, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseRightHandLimited, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseLeftHandLimited, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseFemoralLimited, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseNeckLimited, OnPulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseUmbilicalLimited, OnPulsesChanged, EventType.OnUpdate, false);
            // Silence and rules each get their own handler, so their events carry only the single
            // bool and never trigger a pulse snapshot.
            _params.Subscribe(ParameterName.PulseSilence, OnSilencePulsesChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.PulseRulesEnabled, OnPulseRulesChanged, EventType.OnUpdate, false);
            // All three capillary refill parameters share one handler, so a change to any of them
            // raises CapillaryRefillChanged with all three current values together.
            _params.Subscribe(ParameterName.CapillaryRefillTimeEnabled, OnCapillaryRefillChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.CapillaryRefillTimeSternumSeconds, OnCapillaryRefillChanged, EventType.OnUpdate, false);
            _params.Subscribe(ParameterName.CapillaryRefillTimeLeftHandSeconds, OnCapillaryRefillChanged, EventType.OnUpdate, false);
            // Heart rate is read from the model parameter, the same one the HeartRate property
            // reads, so the event value matches what a caller reading HeartRate would see.
            _params.Subscribe(ParameterName.HeartRateModel, OnHeartRateChanged, EventType.OnUpdate, false);
        }

        #endregion

        #region Set Methods

        /// <summary>
        /// Changes the central pulse value.
        /// </summary>
        public void SetPulseCentral(PulseEnum value) => SetPulseVariable(AllResponsesEnum.PulseCentral, value);

        /// <summary>
        /// Changes the neck pulse value.
        /// </summary>
        public void SetPulseNeck(PulseEnum value) => SetPulseVariable(AllResponsesEnum.PulseNeck, value);

        /// <summary>
        /// Changes the femoral pulse value.
        /// </summary>
        public void SetPulseFemoral(PulseEnum value) => SetPulseVariable(AllResponsesEnum.PulseFemoral, value);

        /// <summary>
        /// Changes the left leg pulse value.
        /// </summary>
        public void SetPulseLeftLeg(PulseEnum value) => SetPulseVariable(AllResponsesEnum.PulseLeftLeg, value);

        /// <summary>
        /// Changes the right leg pulse value.
        /// </summary>
        public void SetPulseRightLeg(PulseEnum value) => SetPulseVariable(AllResponsesEnum.PulseRightLeg, value);

        /// <summary>
        /// Changes the left foot pulse value.
        /// </summary>
        public void SetPulseLeftFoot(PulseEnum value) => SetPulseVariable(AllResponsesEnum.PulseLeftFoot, value);

        /// <summary>
        /// Changes the right foot pulse value.
        /// </summary>
        public void SetPulseRightFoot(PulseEnum value) => SetPulseVariable(AllResponsesEnum.PulseRightFoot, value);

        /// <summary>
        /// Changes the left arm pulse value.
        /// </summary>
        public void SetPulseLeftArm(PulseEnum value) => SetPulseVariable(AllResponsesEnum.PulseLeftArm, value);

        /// <summary>
        /// Changes the right arm pulse value.
        /// </summary>
        public void SetPulseRightArm(PulseEnum value) => SetPulseVariable(AllResponsesEnum.PulseRightArm, value);

        /// <summary>
        /// Changes the left hand pulse value.
        /// </summary>
        public void SetPulseLeftHand(PulseEnum value) => SetPulseVariable(AllResponsesEnum.PulseLeftHand, value);

        /// <summary>
        /// Changes the right hand pulse value.
        /// </summary>
        public void SetPulseRightHand(PulseEnum value) => SetPulseVariable(AllResponsesEnum.PulseRightHand, value);

        /// <summary>
        /// Changes the umbilical pulse value.
        /// </summary>
        public void SetPulseUmbilical(PulseEnum value) => SetPulseVariable(AllResponsesEnum.PulseUmbilical, value);

        /// <summary>
        /// Sets whether capillary refill time is enabled.
        /// </summary>
        public void SetCapillaryRefillTimeEnabled(bool enabled) =>
            _params.Write(ParameterName.CapillaryRefillTimeEnabled, enabled);

        /// <summary>
        /// Sets the capillary refill time for the sternum (in seconds).
        /// </summary>
        public void SetCapillaryRefillTimeSternum(double sternumSeconds) =>
            _params.Write(ParameterName.CapillaryRefillTimeSternumSeconds, sternumSeconds);

        /// <summary>
        /// Sets the capillary refill time for the left hand (in seconds).
        /// </summary>
        public void SetCapillaryRefillTimeLeftHand(double leftHandSeconds) =>
            _params.Write(ParameterName.CapillaryRefillTimeLeftHandSeconds, leftHandSeconds);

        /// <summary>
        /// Writes a pulse value to the appropriate parameter, based on AllResponsesEnum.
        /// </summary>
        public void SetPulseVariable(AllResponsesEnum pulseId, PulseEnum pulseValue)
        {
            // The id is mapped to a raw pulse parameter name, so this writes the raw value; the
            // adjusted parameters are only read here, never written.
            var paramName = Circulation.CirculationHelpers.GetPulseParamNameFromAllResponsesEnum(pulseId);
            // Pulse values are stored as strings, so each write goes through the enum to string
            // conversion and reads go back through ParsePulse.
            _params.Write(paramName, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulseValue));
        }

        /// <summary>
        /// Updates all pulses to new values at once.
        /// </summary>
        public void SetAllPulses(PulseEventArgs pulses)
        {
            // Writes all twelve raw sites one after another, not as one operation. Each write can
            // raise its own update, so subscribers may see PulsesChanged up to twelve times with a
            // mix of old and new values.
            _params.Write(ParameterName.PulseCentral, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulses.PulseCentral));
            _params.Write(ParameterName.PulseNeck, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulses.PulseNeck));
            _params.Write(ParameterName.PulseFemoral, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulses.PulseFemoral));
            _params.Write(ParameterName.PulseLeftLeg, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulses.PulseLeftLeg));
            _params.Write(ParameterName.PulseRightLeg, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulses.PulseRightLeg));
            _params.Write(ParameterName.PulseLeftFoot, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulses.PulseLeftFoot));
            _params.Write(ParameterName.PulseRightFoot, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulses.PulseRightFoot));
            _params.Write(ParameterName.PulseLeftArm, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulses.PulseLeftArm));
            _params.Write(ParameterName.PulseRightArm, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulses.PulseRightArm));
            _params.Write(ParameterName.PulseLeftHand, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulses.PulseLeftHand));
            _params.Write(ParameterName.PulseRightHand, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulses.PulseRightHand));
            _params.Write(ParameterName.PulseUmbilical, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(pulses.PulseUmbilical));
        }

        /// <summary>
        /// Sets pulse values from individual parameters.
        /// </summary>
        public void SetPulseValues(
            PulseEnum? centralPulse = null,
            PulseEnum? neckPulse = null,
            PulseEnum? femoralPulse = null,
            PulseEnum? leftLegPulse = null,
            PulseEnum? rightLegPulse = null,
            PulseEnum? leftFootPulse = null,
            PulseEnum? rightFootPulse = null,
            PulseEnum? leftArmPulse = null,
            PulseEnum? rightArmPulse = null,
            PulseEnum? leftHandPulse = null,
            PulseEnum? rightHandPulse = null,
            PulseEnum? umbilicalPulse = null
        )
        {
            // Only sites given a value are written; null leaves that site's parameter untouched.
            // For example, passing only neckPulse writes one parameter and keeps the other eleven.
            if (centralPulse.HasValue) _params.Write(ParameterName.PulseCentral, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(centralPulse.Value));
            if (neckPulse.HasValue) _params.Write(ParameterName.PulseNeck, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(neckPulse.Value));
            if (femoralPulse.HasValue) _params.Write(ParameterName.PulseFemoral, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(femoralPulse.Value));
            if (leftLegPulse.HasValue) _params.Write(ParameterName.PulseLeftLeg, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(leftLegPulse.Value));
            if (rightLegPulse.HasValue) _params.Write(ParameterName.PulseRightLeg, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(rightLegPulse.Value));
            if (leftFootPulse.HasValue) _params.Write(ParameterName.PulseLeftFoot, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(leftFootPulse.Value));
            if (rightFootPulse.HasValue) _params.Write(ParameterName.PulseRightFoot, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(rightFootPulse.Value));
            if (leftArmPulse.HasValue) _params.Write(ParameterName.PulseLeftArm, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(leftArmPulse.Value));
            if (rightArmPulse.HasValue) _params.Write(ParameterName.PulseRightArm, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(rightArmPulse.Value));
            if (leftHandPulse.HasValue) _params.Write(ParameterName.PulseLeftHand, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(leftHandPulse.Value));
            if (rightHandPulse.HasValue) _params.Write(ParameterName.PulseRightHand, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(rightHandPulse.Value));
            if (umbilicalPulse.HasValue) _params.Write(ParameterName.PulseUmbilical, Zalrevel.ScenarioFileLib.Enumerations.PulseEnumToString(umbilicalPulse.Value));
        }

        /// <summary>
        /// Sets the silence pulses value.
        /// </summary>
        public void SetSilencePulses(bool silence) =>
            _params.Write(ParameterName.PulseSilence, silence);

        /// <summary>
        /// Sets the pulse rules enabled value.
        /// </summary>
        public void SetPulseRulesEnabled(bool enableRules) =>
            _params.Write(ParameterName.PulseRulesEnabled, enableRules);

        #endregion

        #region Event Handlers

        /// <summary>
        /// The sender and EventArgs passed in are ignored apart from forwarding the sender; the
        /// Refresh methods pass null for both.
        /// </summary>
        private void OnPulsesChanged(object sender, EventArgs e)
        {
            // Each call rereads all 24 pulse parameters, so a handler receives a full snapshot of
            // every site, raw and adjusted, not only the parameter that changed. Because 24
            // parameters share this handler, a burst of updates raises PulsesChanged once per
            // changed parameter, each time with the full set.
            PulsesChanged?.Invoke(sender, GetCurrentPulses(), GetCurrentAdjustedPulses());
        }

        /// <summary>
        /// Values are read when the event fires, not taken from the update that caused it.
        /// </summary>
        private void OnCapillaryRefillChanged(object sender, EventArgs e)
        {
            CapillaryRefillChanged?.Invoke(sender, GetCapillaryRefillValuesFromServer());
        }

        /// <summary>
        /// Passes only the current silence flag; the original sender is dropped.
        /// </summary>
        private void OnSilencePulsesChanged(object sender, EventArgs e)
        {
            SilencePulsesUpdate?.Invoke(PulseSilence);
        }

        /// <summary>
        /// Passes only the current rules flag, read at the time the event fires.
        /// </summary>
        private void OnPulseRulesChanged(object sender, EventArgs e)
        {
            PulseRulesUpdate?.Invoke(PulseRulesEnabled);
        }

        /// <summary>
        /// The value is read fresh from the parameters each time, so two quick updates can both
        /// report the later value.
        /// </summary>
        private void OnHeartRateChanged(object sender, EventArgs e)
        {
            HeartRateChanged?.Invoke(HeartRate);
        }

        #endregion

        #region Manual Triggers

        /// <summary>
        /// Forces an immediate read and invokes all relevant circulation events.
        /// </summary>
        public void TriggerEventsWithInitialState()
        {
            // Calls the handlers directly with this service as sender, so subscribers get the
            // current state even if Initialize was never called and no update has arrived. Order
            // here sets the order in which subscribers see the events.
            OnPulsesChanged(this, EventArgs.Empty);
            OnCapillaryRefillChanged(this, EventArgs.Empty);
            OnSilencePulsesChanged(this, EventArgs.Empty);
            OnPulseRulesChanged(this, EventArgs.Empty);
            OnHeartRateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Manually refreshes and triggers pulse value updates.
        /// </summary>
        public void RefreshPulses() => OnPulsesChanged(null, null);

        /// <summary>
        /// Manually refreshes and triggers capillary refill time updates.
        /// </summary>
        public void RefreshCapillaryRefillTime() => OnCapillaryRefillChanged(null, null);

        /// <summary>
        /// Manually refreshes and triggers silence pulses value update.
        /// </summary>
        public void RefreshSilencePulses() => OnSilencePulsesChanged(null, null);

        /// <summary>
        /// Manually refreshes and triggers pulse rules enabled value update.
        /// </summary>
        public void RefreshPulseRulesEnabled() => OnPulseRulesChanged(null, null);

        /// <summary>
        /// Manually refreshes and triggers heart rate value update.
        /// </summary>
        public void RefreshHeartRate() => OnHeartRateChanged(null, null);

        #endregion

        #region Private Helpers

        /// <summary>
        /// Gets all raw pulse values as a PulseEventArgs.
        /// </summary>
        private PulseEventArgs GetCurrentPulses() =>
            new PulseEventArgs(
                PulseCentral,
                PulseNeck,
                PulseFemoral,
                PulseLeftLeg,
                PulseRightLeg,
                PulseLeftFoot,
                PulseRightFoot,
                PulseLeftArm,
                PulseRightArm,
                PulseLeftHand,
                PulseRightHand,
                PulseUmbilical
            );

        /// <summary>
        /// Gets all adjusted pulse values as a PulseEventArgs.
        /// </summary>
        private PulseEventArgs GetCurrentAdjustedPulses() =>
            new PulseEventArgs(
                PulseCentralLimited,
                PulseNeckLimited,
                PulseFemoralLimited,
                PulseLeftLegLimited,
                PulseRightLegLimited,
                PulseLeftFootLimited,
                PulseRightFootLimited,
                PulseLeftArmLimited,
                PulseRightArmLimited,
                PulseLeftHandLimited,
                PulseRightHandLimited,
                PulseUmbilicalLimited
            );

        /// <summary>
        /// Gets current capillary refill time values as CapillaryRefillTimeEventArgs.
        /// </summary>
        private CapillaryRefillTimeEventArgs GetCapillaryRefillValuesFromServer() =>
            new CapillaryRefillTimeEventArgs(
                CapillaryRefillTimeEnabled,
                CapillaryRefillTimeSternum,
                CapillaryRefillTimeLeftHand
            );

        /// <summary>
        /// Parses a pulse string to PulseEnum, defaulting to Normal if empty.
        /// </summary>
        private static PulseEnum ParsePulse(string value)
        {
            // A missing or empty value maps to Normal, so an unset site reads the same as a site
            // explicitly set to Normal. Callers cannot tell the two apart from the enum
            // properties.
            if (string.IsNullOrEmpty(value)) return PulseEnum.Normal;
            // Any non-empty string is passed to the library parser as is; what it does with a
            // value it does not recognise depends on that parser.
            return Zalrevel.ScenarioFileLib.Enumerations.PulseEnumFromString(value);
        }

        #endregion
    }
}
