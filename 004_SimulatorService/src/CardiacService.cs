/*
 * Wraps the simulator parameter store so cardiac settings are read and written as typed
 * properties, and server-side changes come back as typed events. Each property reads or writes one
 * named parameter on every access, with no local cache. Subscribe wires the two ECG text
 * parameters, and SubscribeAfterGUIInitialization wires four others; until each runs, its events
 * never fire. Handlers ignore the incoming event arguments and re-read the current value from the
 * store.
 */
using static Zalrevel.ScenarioFileLib.Enumerations;
using SimulatorApi;
using System;
using SimulatorService.Events;

// ReSharper disable CheckNamespace

namespace SimulatorService
{
    public class CardiacService
    {
        private readonly ISimulatorParameters _params;

        /// <summary>
        /// Stores the given store as is; unlike ConvulsionService there is no fallback when the
        /// argument is null.
        /// </summary>
        public CardiacService(ISimulatorParameters parameters)
        {
            _params = parameters;
        }

        /// <summary>
        /// Uses the process-wide store from SimulatorApi.Parameters.
        /// </summary>
        public CardiacService()
        {
            _params = SimulatorApi.SimulatorApi.Parameters;
        }

        /// <summary>
        /// Nothing guards against a second call here, unlike the Initialize methods in the other
        /// services, so repeated calls register the handlers again.
        /// </summary>
        public void Subscribe()
        {
            _params.Subscribe(ParameterName.RunningText, EcgStatusChangedFromServer);
            _params.Subscribe(ParameterName.WaitingText, EcgStatusChangedFromServer);
        }

        /// <summary>
        /// Registers the shock, pacing and energy handlers; listeners of those four events receive
        /// nothing until this runs.
        /// </summary>
        public void SubscribeAfterGUIInitialization()
        {
            _params.Subscribe(ParameterName.ShocksForLife, ShocksToConvModelVariableChangedFromServer);
            _params.Subscribe(ParameterName.PacingThresholdMilliAmp, PacingThresholdChangedFromServer);
            _params.Subscribe(ParameterName.ShockThresholdJoule, EnergyThresholdVariableChangedFromServer);
            _params.Subscribe(ParameterName.PacingEnabled, PacingEnabledChangedFromServer);
        }

        public event EventListener<string, string> EcgStatusChanged;
        public event EventListener<int> ShocksToConvModelVariableChanged;
        public event EventListener<int> PacingThresholdChanged;
        public event EventListener<bool, int> PacingEnabledChanged;
        public event EventListener<int> EnergyThresholdVariableChanged;

        /// <summary>
        /// One handler serves both the running and the waiting text parameters, so a change to
        /// either raises EcgStatusChanged with both current strings, freshly read.
        /// </summary>
        private void EcgStatusChangedFromServer(object sender, EventArgs args)
        {
            EcgStatusChanged?.Invoke(RunningEcgText, WaitingEcgText);
        }

        private void PacingThresholdChangedFromServer(object sender, EventArgs args)
        {
            PacingThresholdChanged?.Invoke(PacingThresholdMilliAmp);
        }
        private void PacingEnabledChangedFromServer(object sender, EventArgs args)
        {
            // Sends the current threshold along with the enabled flag, read from the store at the
            // moment of the change.
            PacingEnabledChanged?.Invoke(PacingEnabled, PacingThresholdMilliAmp);
        }
        private void ShocksToConvModelVariableChangedFromServer(object sender, EventArgs args)
        {
            ShocksToConvModelVariableChanged?.Invoke(ShocksToConvModelVariable);
        }

        private void EnergyThresholdVariableChangedFromServer(object sender, EventArgs args)
        {
            EnergyThresholdVariableChanged?.Invoke(EnergyThresholdVariable);
        }

        public string RunningEcgText
        {
            get => _params.ReadString(ParameterName.RunningText);
            set => _params.Write(ParameterName.RunningText, value);
        }

        public string WaitingEcgText
        {
            get => _params.ReadString(ParameterName.WaitingText);
            set => _params.Write(ParameterName.WaitingText, value);
        }

        /// <summary>
        /// Backed by ShocksForLifeNeverConvert, which no handler in this class subscribes to, so
        /// writes here raise none of this class's events.
        /// </summary>
        public int ShocksForLifeInfinity
        {
            get => _params.ReadInt(ParameterName.ShocksForLifeNeverConvert);
            set => _params.Write(ParameterName.ShocksForLifeNeverConvert, value);
        }

        /// <summary>
        /// Backed by ShocksForLife, the same parameter whose change raises
        /// ShocksToConvModelVariableChanged.
        /// </summary>
        public int ShocksToConvModelVariable
        {
            get => _params.ReadInt(ParameterName.ShocksForLife);
            set => _params.Write(ParameterName.ShocksForLife, value);
        }

        public int PacingThresholdMilliAmp
        {
            get => _params.ReadInt(ParameterName.PacingThresholdMilliAmp);
            set => _params.Write(ParameterName.PacingThresholdMilliAmp, value);
        }

        public bool PacingEnabled
        {
            get => _params.ReadBool(ParameterName.PacingEnabled);
            set => _params.Write(ParameterName.PacingEnabled, value);
        }

        /// <summary>
        /// Backed by the ShockThresholdJoule parameter.
        /// </summary>
        public int EnergyThresholdVariable
        {
            get => _params.ReadInt(ParameterName.ShockThresholdJoule);
            set => _params.Write(ParameterName.ShockThresholdJoule, value);
        }

        public bool IsParameterNull(ParameterName parameterName)
        {
            return _params.IsNull(parameterName);
        }

        /// <summary>
        /// Fires the Paroxysmal trigger; no value is written and none of this class's events
        /// follow.
        /// </summary>
        public void SwapECG()
        {
            _params.TriggerEvent(ParameterName.Paroxysmal);
        }

        /// <summary>
        /// Fires the Extrasystole trigger without writing any parameter.
        /// </summary>
        public void PerformExtraSystole()
        {
            _params.TriggerEvent(ParameterName.Extrasystole);
        }
    }
}
