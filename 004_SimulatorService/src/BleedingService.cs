/*
 * Exposes the simulator's bleeding parameters as typed properties, writes them back on request,
 * and turns parameter-change notifications into three events. Each property reads the
 * ISimulatorParameters store on every access, so nothing is cached here. Initialize must run
 * before any change notification reaches this class. It routes port, tank, flow, uterus and
 * HasBleeding changes to a full BleedingEventArgs snapshot, the rate factor to its own event, and
 * the per-body-location type and rate pairs to a twelve-location ModelModeBleedingEventArgs
 * snapshot. The Refresh methods raise the same events on demand without any parameter changing.
 */
namespace SimulatorService
{
    using System;
    using SimulatorApi;
    using SimulatorService.Events;
    using SimulatorService.EventArgTypes;

    /// <summary>
    /// Holds no bleeding state of its own apart from the initialization flag; the injected
    /// parameter store is the single source of truth for every value read or written here.
    /// </summary>
    public class BleedingService
    {
        public const int UNKNOWN_BLOOD_TANK_SIZE_ML = 0;
        public const int DEFAULT_BLOOD_TANK_SIZE_ML = 0;

        /// <summary>
        /// Set once in either constructor and read by every property, so a null store would fail at
        /// the first property read or at Initialize.
        /// </summary>
        private readonly ISimulatorParameters _params;

        /// <summary>
        /// Guards Initialize so the store subscriptions are registered at most once per instance.
        /// </summary>
        private bool _isInitialized;

        /// <summary>
        /// Raised with a complete snapshot of port, tank, flow and uterus values whenever any one
        /// of those parameters changes, so handlers never have to merge partial updates.
        /// </summary>
        public event EventListener<object, BleedingEventArgs> BleedingChanged;
        /// <summary>
        /// The factor property is an int that is widened to long when this event is raised.
        /// </summary>
        public event EventListener<object, long> BleedingRateFactorChanged;
        /// <summary>
        /// Unlike the other two events, this one carries no sender, only the snapshot of all body
        /// locations.
        /// </summary>
        public event EventListener<ModelModeBleedingEventArgs> ModelModeBleedingChanged;

        /// <summary>
        /// Like every property below, this reads the store at each access, so two reads can differ
        /// if the store changes in between.
        /// </summary>
        public int BleedingLowerPortRatePercent => _params.ReadInt(ParameterName.BleedingLowerPortValue);

        public bool BleedingLowerPortEnabled => _params.ReadBool(ParameterName.BleedingLowerPortEnabled);

        /// <summary>
        /// Holds the string form of the bleeding type; SetBleedingValues writes it from a bool
        /// through IsVenousToBleedingType, and snapshots turn it back into a bool through
        /// BleedingTypeStringToIsVenous.
        /// </summary>
        public string BleedingLowerPortBleedingType => _params.ReadString(ParameterName.BleedingLowerPortBleedingType);

        public int BleedingUpperPortRatePercent => _params.ReadInt(ParameterName.BleedingUpperPortValue);

        public bool BleedingUpperPortEnabled => _params.ReadBool(ParameterName.BleedingUpperPortEnabled);

        public string BleedingUpperPortBleedingType => _params.ReadString(ParameterName.BleedingUpperPortBleedingType);

        public int BleedingUterusBleedingRateMlPerMin => _params.ReadInt(ParameterName.BleedingUterusBleedingMlPerMinute);

        public int BleedingAccumulatedBloodLossMl => _params.ReadInt(ParameterName.BleedingBloodLossMl);

        public int BleedingBloodTankLossMl => _params.ReadInt(ParameterName.BleedingBloodTankLossMl);

        public int BleedingFilledBloodTankVolumeMl => _params.ReadInt(ParameterName.BleedingFilledBloodTankVolumeMl);

        public int BleedingMeasuredBloodFlow => _params.ReadInt(ParameterName.BleedingMeasuredBloodFlow);

        /// <summary>
        /// Subscribed to its own handler rather than OnBleedingChanged, so a change to the factor
        /// does not raise BleedingChanged.
        /// </summary>
        public int BleedingRateHardwareFactor => _params.ReadInt(ParameterName.BleedingRateFactor);

        public bool HasBleeding => _params.ReadBool(ParameterName.HasBleeding);

        /// <summary>
        /// The model-mode location types are read with ReadEnumName, whereas the port bleeding
        /// types above use ReadString.
        /// </summary>
        public string ThoraxBleedingType => _params.ReadEnumName(ParameterName.ThoraxBleedingType);
        public double ThoraxBleedingRateResult => _params.ReadDouble(ParameterName.ThoraxBleedingRateResult);

        public string NeckBleedingType => _params.ReadEnumName(ParameterName.NeckBleedingType);
        public double NeckBleedingRateResult => _params.ReadDouble(ParameterName.NeckBleedingRateResult);

        public string HeadBleedingType => _params.ReadEnumName(ParameterName.HeadBleedingType);
        public double HeadBleedingRateResult => _params.ReadDouble(ParameterName.HeadBleedingRateResult);

        public string UpperArmBleedingType => _params.ReadEnumName(ParameterName.UpperArmBleedingType);
        public double UpperArmBleedingRateResult => _params.ReadDouble(ParameterName.UpperArmBleedingRateResult);

        public string LowerArmBleedingType => _params.ReadEnumName(ParameterName.LowerArmBleedingType);
        public double LowerArmBleedingRateResult => _params.ReadDouble(ParameterName.LowerArmBleedingRateResult);

        public string HandBleedingType => _params.ReadEnumName(ParameterName.HandBleedingType);
        public double HandBleedingRateResult => _params.ReadDouble(ParameterName.HandBleedingRateResult);

        public string PelvisBleedingType => _params.ReadEnumName(ParameterName.PelvisBleedingType);
        public double PelvisBleedingRateResult => _params.ReadDouble(ParameterName.PelvisBleedingRateResult);

        public string FemurBleedingType => _params.ReadEnumName(ParameterName.FemurBleedingType);
        public double FemurBleedingRateResult => _params.ReadDouble(ParameterName.FemurBleedingRateResult);

        public string LowerLegBleedingType => _params.ReadEnumName(ParameterName.LowerLegBleedingType);
        public double LowerLegBleedingRateResult => _params.ReadDouble(ParameterName.LowerLegBleedingRateResult);

        public string FootBleedingType => _params.ReadEnumName(ParameterName.FootBleedingType);
        public double FootBleedingRateResult => _params.ReadDouble(ParameterName.FootBleedingRateResult);

        public string AbdomenBleedingType => _params.ReadEnumName(ParameterName.AbdomenBleedingType);
        public double AbdomenBleedingRateResult => _params.ReadDouble(ParameterName.AbdomenBleedingRateResult);

        public string RetroperitonealBleedingType => _params.ReadEnumName(ParameterName.RetroperitonealBleedingType);
        public double RetroperitonealBleedingRateResult => _params.ReadDouble(ParameterName.RetroperitonealBleedingRateResult);

        /// <summary>
        /// Uses the shared SimulatorApi.Parameters store; the overload below lets a caller supply a
        /// different store.
        /// </summary>
        public BleedingService()
        {
            _params = SimulatorApi.Parameters;
        }

        public BleedingService(ISimulatorParameters parameters)
        {
            _params = parameters;
        }

        /// <summary>
        /// Calling this more than once has no further effect, which keeps a second call from
        /// registering duplicate subscriptions that would raise each event several times per
        /// change.
        /// </summary>
        public void Initialize()
        {
            if (_isInitialized)
            {
                return;
            }

            // The flag is set before Subscribe runs, so a later call returns early even if
            // Subscribe did not complete.
            _isInitialized = true;
            Subscribe();
        }

        /// <summary>
        /// Each parameter is subscribed individually, so a change to any one of them rebuilds and
        /// publishes the whole snapshot for its group rather than just the changed value.
        /// </summary>
        private void Subscribe()
        {
            _params.Subscribe(ParameterName.BleedingLowerPortValue, OnBleedingChanged);
            _params.Subscribe(ParameterName.BleedingLowerPortEnabled, OnBleedingChanged);
            _params.Subscribe(ParameterName.BleedingLowerPortBleedingType, OnBleedingChanged);
            _params.Subscribe(ParameterName.BleedingUpperPortValue, OnBleedingChanged);
            _params.Subscribe(ParameterName.BleedingUpperPortEnabled, OnBleedingChanged);
            _params.Subscribe(ParameterName.BleedingUpperPortBleedingType, OnBleedingChanged);
            // Only this subscription passes sendInitialValue: true; if the store then delivers the
            // current value at once, it goes through OnBleedingChanged, so BleedingChanged may be
            // raised from inside Initialize.
            _params.Subscribe(ParameterName.BleedingUterusBleedingMlPerMinute, OnBleedingChanged, sendInitialValue: true);
            _params.Subscribe(ParameterName.BleedingBloodLossMl, OnBleedingChanged);
            _params.Subscribe(ParameterName.BleedingBloodTankLossMl, OnBleedingChanged);
            _params.Subscribe(ParameterName.BleedingFilledBloodTankVolumeMl, OnBleedingChanged);
            _params.Subscribe(ParameterName.BleedingMeasuredBloodFlow, OnBleedingChanged);
            _params.Subscribe(ParameterName.BleedingRateFactor, OnBleedingRateFactorChanged);
            _params.Subscribe(ParameterName.HasBleeding, OnBleedingChanged);

            // Each of the twelve locations has a type and a rate parameter, and both feed the same
            // handler, so changing one location republishes all of them.
            _params.Subscribe(ParameterName.ThoraxBleedingType, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.ThoraxBleedingRateResult, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.NeckBleedingType, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.NeckBleedingRateResult, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.HeadBleedingType, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.HeadBleedingRateResult, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.UpperArmBleedingType, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.UpperArmBleedingRateResult, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.LowerArmBleedingType, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.LowerArmBleedingRateResult, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.HandBleedingType, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.HandBleedingRateResult, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.PelvisBleedingType, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.PelvisBleedingRateResult, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.FemurBleedingType, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.FemurBleedingRateResult, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.LowerLegBleedingType, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.LowerLegBleedingRateResult, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.FootBleedingType, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.FootBleedingRateResult, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.AbdomenBleedingType, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.AbdomenBleedingRateResult, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.RetroperitonealBleedingType, OnModelModeBleedingChanged);
            _params.Subscribe(ParameterName.RetroperitonealBleedingRateResult, OnModelModeBleedingChanged);
        }

        /// <summary>
        /// Does nothing when the store has no ResetBloodVolume parameter, so callers need not check
        /// for it first.
        /// </summary>
        public void ResetBloodVolume()
        {
            if (_params.Contains(ParameterName.ResetBloodVolume))
            {
                _params.TriggerEvent(ParameterName.ResetBloodVolume);
            }
        }

        /// <summary>
        /// Only arguments that are not null are written; for example
        /// SetBleedingValues(lowerPortValue: 50) writes just BleedingLowerPortValue and leaves
        /// every other parameter unchanged.
        /// </summary>
        public void SetBleedingValues(
            bool? lowerPortEnabled = null,
            bool? upperPortEnabled = null,
            int? lowerPortValue = null,
            int? upperPortValue = null,
            bool? lowerPortIsVenous = null,
            bool? upperPortIsVenous = null,
            int? bloodFlow = null,
            bool? hasBleeding = null,
            int? uterusBleedingMlPerMin = null,
            int? bloodLossMl = null,
            int? bloodTankLossMl = null,
            int? bloodTankStartVolumeMl = null
            )
        {
            // The writes are separate and run in this fixed order; if each write notifies
            // subscribers, a call with several arguments raises BleedingChanged once per write,
            // and the earlier snapshots show only some of the new values.
            if (lowerPortEnabled != null)
            {
                _params.Write(ParameterName.BleedingLowerPortEnabled, lowerPortEnabled.Value);
            }

            if (upperPortEnabled != null)
            {
                _params.Write(ParameterName.BleedingUpperPortEnabled, upperPortEnabled.Value);
            }

            if (lowerPortValue != null)
            {
                _params.Write(ParameterName.BleedingLowerPortValue, lowerPortValue.Value);
            }

            if (upperPortValue != null)
            {
                _params.Write(ParameterName.BleedingUpperPortValue, upperPortValue.Value);
            }

            if (lowerPortIsVenous != null)
            {
                // Converts the bool to the type string the parameter stores, the inverse of the
                // conversion GetCurrentBleedingValues applies when reading it back.
                _params.Write(ParameterName.BleedingLowerPortBleedingType, BleedingEventArgs.IsVenousToBleedingType(lowerPortIsVenous.Value));
            }

            if (upperPortIsVenous != null)
            {
                _params.Write(ParameterName.BleedingUpperPortBleedingType, BleedingEventArgs.IsVenousToBleedingType(upperPortIsVenous.Value));
            }

            if (bloodFlow != null)
            {
                _params.Write(ParameterName.BleedingMeasuredBloodFlow, bloodFlow.Value);
            }

            if (hasBleeding != null)
            {
                _params.Write(ParameterName.HasBleeding, hasBleeding.Value);
            }

            if (uterusBleedingMlPerMin != null)
            {
                _params.Write(ParameterName.BleedingUterusBleedingMlPerMinute, uterusBleedingMlPerMin.Value);
            }

            if (bloodLossMl != null)
            {
                _params.Write(ParameterName.BleedingBloodLossMl, bloodLossMl.Value);
            }

            if (bloodTankLossMl != null)
            {
                _params.Write(ParameterName.BleedingBloodTankLossMl, bloodTankLossMl.Value);
            }

            if (bloodTankStartVolumeMl != null)
            {
                // The tank start volume is written to the filled tank volume parameter, the same
                // one read back as filledBloodInTankMl in the snapshot.
                _params.Write(ParameterName.BleedingFilledBloodTankVolumeMl, bloodTankStartVolumeMl.Value);
            }
        }

        /// <summary>
        /// Writes the factor with no range check; any resulting notification arrives through
        /// OnBleedingRateFactorChanged.
        /// </summary>
        public void SetBleedingRateHardwareFactor(int factor)
        {
            _params.Write(ParameterName.BleedingRateFactor, factor);
        }

        /// <summary>
        /// The incoming args are ignored and every bleeding parameter is re-read, so the published
        /// snapshot shows the store's current state rather than only the value that changed.
        /// </summary>
        private void OnBleedingChanged(object sender, EventArgs args)
        {
            BleedingChanged?.Invoke(sender, GetCurrentBleedingValues());
        }

        private void OnBleedingRateFactorChanged(object sender, EventArgs args)
        {
            BleedingRateFactorChanged?.Invoke(sender, BleedingRateHardwareFactor);
        }

        private void OnModelModeBleedingChanged(object sender, EventArgs args)
        {
            // The sender is dropped here because this event type takes only the snapshot.
            ModelModeBleedingChanged?.Invoke(GetCurrentModelModeBleedingValues());
        }

        /// <summary>
        /// Raises all three events once from current store values, which lets a listener that
        /// subscribed late receive a full state without waiting for a change.
        /// </summary>
        public void TriggerEventsWithInitialState()
        {
            RefreshBleedingValues();
            RefreshBleedingRateFactor();
            RefreshModelModeBleedingValues();
        }

        public void RefreshBleedingValues()
        {
            // Passes this service as the sender, whereas store-driven notifications forward the
            // store's sender.
            OnBleedingChanged(this, EventArgs.Empty);
        }

        public void RefreshBleedingRateFactor()
        {
            OnBleedingRateFactorChanged(this, EventArgs.Empty);
        }

        public void RefreshModelModeBleedingValues()
        {
            OnModelModeBleedingChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Builds the snapshot from live property reads; because each read is a separate store
        /// access, a concurrent store change can land between two reads of the same snapshot.
        /// </summary>
        private BleedingEventArgs GetCurrentBleedingValues()
        {
            return new BleedingEventArgs(
                lowerPortEnabled: BleedingLowerPortEnabled,
                upperPortEnabled: BleedingUpperPortEnabled,
                lowerPortValue: BleedingLowerPortRatePercent,
                upperPortValue: BleedingUpperPortRatePercent,
                lowerPortIsVenous: BleedingEventArgs.BleedingTypeStringToIsVenous(BleedingLowerPortBleedingType),
                upperPortIsVenous: BleedingEventArgs.BleedingTypeStringToIsVenous(BleedingUpperPortBleedingType),
                bloodFlow: BleedingMeasuredBloodFlow,
                hasBleeding: HasBleeding,
                uterusBleedingMlPerMin: BleedingUterusBleedingRateMlPerMin,
                bloodLossMl: BleedingAccumulatedBloodLossMl,
                bloodTankLossMl: BleedingBloodTankLossMl,
                filledBloodInTankMl: BleedingFilledBloodTankVolumeMl);
        }

        /// <summary>
        /// Reads a type and a rate for each of the twelve locations, twenty-four store reads per
        /// snapshot.
        /// </summary>
        private ModelModeBleedingEventArgs GetCurrentModelModeBleedingValues()
        {
            // The femur type and rate are taken into locals before the constructor call, so they
            // are read ahead of the other locations; the values passed are the same as reading
            // them inline.
            string femurBleedingType = FemurBleedingType;
            double femurBleedingRateResult = FemurBleedingRateResult;
            return new ModelModeBleedingEventArgs(
                thorax: new ModelModeBleedingEventArgs.BleedingLocation(ThoraxBleedingType, ThoraxBleedingRateResult),
                neck: new ModelModeBleedingEventArgs.BleedingLocation(NeckBleedingType, NeckBleedingRateResult),
                head: new ModelModeBleedingEventArgs.BleedingLocation(HeadBleedingType, HeadBleedingRateResult),
                upperArm: new ModelModeBleedingEventArgs.BleedingLocation(UpperArmBleedingType, UpperArmBleedingRateResult),
                lowerArm: new ModelModeBleedingEventArgs.BleedingLocation(LowerArmBleedingType, LowerArmBleedingRateResult),
                hand: new ModelModeBleedingEventArgs.BleedingLocation(HandBleedingType, HandBleedingRateResult),
                pelvis: new ModelModeBleedingEventArgs.BleedingLocation(PelvisBleedingType, PelvisBleedingRateResult),
                femur: new ModelModeBleedingEventArgs.BleedingLocation(femurBleedingType, femurBleedingRateResult),
                lowerLeg: new ModelModeBleedingEventArgs.BleedingLocation(LowerLegBleedingType, LowerLegBleedingRateResult),
                foot: new ModelModeBleedingEventArgs.BleedingLocation(FootBleedingType, FootBleedingRateResult),
                abdomen: new ModelModeBleedingEventArgs.BleedingLocation(AbdomenBleedingType, AbdomenBleedingRateResult),
                retroperitoneal: new ModelModeBleedingEventArgs.BleedingLocation(RetroperitonealBleedingType, RetroperitonealBleedingRateResult));
        }
    }
}
