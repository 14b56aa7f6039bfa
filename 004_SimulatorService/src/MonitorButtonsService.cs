/*
 * Exposes the simulator's monitor button states as properties that read live from a shared
 * parameter store, turns button clicks into parameter writes, and passes parameter changes on to
 * listeners through typed events. Initialize must be called first. Until then every state property
 * returns a fixed default (false, 0, or 4 for defibrillator volume) and no subscriptions exist.
 * The handlers registered in Subscribe recompute the matching property and raise its event, so a
 * click method only writes parameters and never raises an event itself. The layout text parameter
 * is parsed into a list of sensor names plus a defibrillator-monitor flag, which are reported
 * through MonitorLayoutChanged.
 */
using SimulatorService.Events;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using SimulatorApi;

namespace SimulatorService
{
    /// <summary>
    /// Monitor Buttons implementation.
    /// Handles sensor toggles, alarms, power, volume, and layout changes.
    /// </summary>
    public class MonitorButtonsService
    {
        /// <summary>
        /// Key looked up in the profile settings by GetAlarmPauseTimeout, which passes an empty
        /// string as the second argument.
        /// </summary>
        private const string AlarmPauseTimeoutKey = "pauseAlarmsTimeout";

        /// <summary>
        /// Shared store behind every read, write, subscription and triggered event in this class;
        /// it is never created here, only taken from the caller or the global SimulatorApi
        /// instance.
        /// </summary>
        private readonly ISimulatorParameters parameters;
        private readonly IProfileSettings profileSettings;

        /// <summary>
        /// Set once by Initialize and never cleared; every state getter checks it, and it stops
        /// Initialize from running Subscribe a second time.
        /// </summary>
        private bool isInitialized;

        #region Events

        /// <summary>
        /// Each sensor event carries the recomputed combined state from the matching Is...Checked
        /// property, not the raw value of the parameter that changed.
        /// </summary>
        public event EventListener<bool> EcgCheckedChanged;
        public event EventListener<bool> PadsCheckedChanged;
        public event EventListener<bool> Spo2CheckedChanged;
        public event EventListener<bool> AbpCheckedChanged;
        public event EventListener<bool> CvpCheckedChanged;
        public event EventListener<bool> PapCheckedChanged;
        public event EventListener<bool> Co2CheckedChanged;
        public event EventListener<bool> Ecg2CheckedChanged;
        public event EventListener<bool> TperiCheckedChanged;
        public event EventListener<bool> TbloodCheckedChanged;
        public event EventListener<bool> CtgCheckedChanged;
        /// <summary>
        /// The payload is true when the AlarmsOn parameter reads 0, that is, when alarms are off.
        /// </summary>
        public event EventListener<bool> AlarmsOnChanged;
        public event EventListener<int> AlarmVolumeChanged;
        public event EventListener<int> DefibVolumeChanged;
        public event EventListener<int> MetronomeValueChanged;
        public event EventListener<bool> CprFeedbackChanged;
        public event EventListener<bool> PowerOnChanged;
        public event EventListener<int> LayoutIndexChanged;
        /// <summary>
        /// Carries the sensor names found in the layout text and the defibrillator-monitor flag
        /// found in the same pass.
        /// </summary>
        public event EventListener<List<string>, bool> MonitorLayoutChanged;
        /// <summary>
        /// Raised only from the PmShow12LeadEcg handler, which TriggerEventsWithInitialState does
        /// not replay.
        /// </summary>
        public event EventListener<bool> PmShow12LeadEcgSyncChanged;
        /// <summary>
        /// Raised only when PauseSimulation changes; TriggerEventsWithInitialState does not replay
        /// it.
        /// </summary>
        public event EventListener<bool> SessionPausedChanged;

        #endregion

        #region Properties - Sensor States

        /// <summary>
        /// Checked requires both that the sensor flag is true and that the integer on flag equals
        /// exactly 1; for example EcgSensor true with EcgOn 0 or 2 gives false.
        /// </summary>
        public bool IsEcgChecked
        {
            get
            {
                if (!isInitialized) return false;
                return parameters.ReadBool(ParameterName.EcgSensor) &&
                       parameters.ReadInt(ParameterName.EcgOn) == 1;
            }
        }

        public bool IsPadsChecked
        {
            get
            {
                if (!isInitialized) return false;
                return parameters.ReadBool(ParameterName.EcgPadsSensor) &&
                       parameters.ReadInt(ParameterName.EcgPadsOn) == 1;
            }
        }

        public bool IsSpo2Checked
        {
            get
            {
                if (!isInitialized) return false;
                // Either a physical probe or the GUI attach flag counts as attached, but SpO2 must
                // also be on. For example probe false, GUI flag 1 and Spo2On 1 give true, while
                // probe true with Spo2On 0 gives false.
                return (parameters.ReadBool(ParameterName.Spo2ProbeAttached) ||
                        parameters.ReadInt(ParameterName.Spo2SensorAttachGui) == 1) &&
                       parameters.ReadInt(ParameterName.Spo2On) == 1;
            }
        }

        public bool IsAbpChecked
        {
            get
            {
                if (!isInitialized) return false;
                return parameters.ReadBool(ParameterName.AbpSensor) &&
                       parameters.ReadInt(ParameterName.AbpOn) == 1;
            }
        }

        public bool IsCvpChecked
        {
            get
            {
                if (!isInitialized) return false;
                return parameters.ReadBool(ParameterName.CvpSensor) &&
                       parameters.ReadInt(ParameterName.CvpOn) == 1;
            }
        }

        public bool IsPapChecked
        {
            get
            {
                if (!isInitialized) return false;
                return parameters.ReadBool(ParameterName.PapSensor) &&
                       parameters.ReadInt(ParameterName.PapOn) == 1;
            }
        }

        public bool IsCo2Checked
        {
            get
            {
                if (!isInitialized) return false;
                return parameters.ReadBool(ParameterName.Co2Sensor) &&
                       parameters.ReadInt(ParameterName.Co2On) == 1;
            }
        }

        public bool IsCtgChecked
        {
            get
            {
                if (!isInitialized) return false;
                // Unlike the other sensors, CTG reads its on flag as a bool rather than comparing
                // an integer to 1.
                return parameters.ReadBool(ParameterName.CtgSensor) &&
                       parameters.ReadBool(ParameterName.CtgOn);
            }
        }

        /// <summary>
        /// Reports the CTG on flag alone, whether or not the CTG sensor is attached.
        /// </summary>
        public bool IsCtgOn
        {
            get
            {
                if (!isInitialized) return false;
                return parameters.ReadBool(ParameterName.CtgOn);
            }
        }

        public bool IsEcg2Checked
        {
            get
            {
                if (!isInitialized) return false;
                // Depends on a single flag with no separate sensor check; the PmShow12LeadEcg
                // handler keeps this flag in step with PmShow12LeadEcg.
                return parameters.ReadBool(ParameterName.ArtificialShow12LeadECG);
            }
        }

        public bool IsTperiChecked
        {
            get
            {
                if (!isInitialized) return false;
                // Temperature channels have no sensor parameter, so the on flag alone decides.
                return parameters.ReadInt(ParameterName.TperiOn) == 1;
            }
        }

        public bool IsTbloodChecked
        {
            get
            {
                if (!isInitialized) return false;
                return parameters.ReadInt(ParameterName.TbloodOn) == 1;
            }
        }

        public bool IsPaused
        {
            get
            {
                if (!isInitialized) return false;
                // Simulation pause, checked by ToggleAlarmPause, ToggleAlarmSilence and
                // ClosePmPopups so that they do nothing while the session is paused.
                return parameters.ReadBool(ParameterName.PauseSimulation);
            }
        }

        public bool PowerOn
        {
            get
            {
                if (!isInitialized) return false;
                return parameters.ReadBool(ParameterName.PmPowerMode);
            }
        }

        public int AlarmVolume
        {
            get
            {
                if (!isInitialized) return 0;
                return parameters.ReadInt(ParameterName.AlarmVolume);
            }
        }

        public int LayoutIndex
        {
            get
            {
                if (!isInitialized) return 0;
                return parameters.ReadInt(ParameterName.PmActualLayoutIndex);
            }
        }

        public int DefibVolume
        {
            get
            {
                // Falls back to 4 both before initialization and when the read throws for any
                // reason, so listeners always receive a number.
                if (!isInitialized) return 4;
                try
                {
                    return parameters.ReadInt(ParameterName.DefibMonitorVolume);
                }
                catch { return 4; }
            }
        }

        public int MetronomeValue
        {
            get
            {
                if (!isInitialized) return 0;
                try
                {
                    // Any read failure maps to 0, the same value ToggleMetronome treats as off.
                    return parameters.ReadInt(ParameterName.Metronome);
                }
                catch { return 0; }
            }
        }

        public bool IsCprFeedbackShown
        {
            get
            {
                if (!isInitialized) return false;
                try
                {
                    // A failed read reports false, so ToggleCprFeedback would then write true.
                    return parameters.ReadBool(ParameterName.PmCprFeedbackShown);
                }
                catch { return false; }
            }
        }

        /// <summary>
        /// Set only by ParseLayout. It is false until the first parse and is reset to false at the
        /// start of every parse.
        /// </summary>
        public bool IsDefibMonitor { get; private set; }

        public bool HasMetronome
        {
            // These Has... checks report whether the store holds a value for an optional
            // parameter. The matching toggle and set methods return early when the value is
            // absent, and TriggerEventsWithInitialState replays defibrillator volume only when it
            // is present.
            get { return isInitialized && !parameters.IsNull(ParameterName.Metronome); }
        }

        public bool HasCprFeedback
        {
            get { return isInitialized && !parameters.IsNull(ParameterName.PmCprFeedbackShown); }
        }

        public bool HasDefibVolume
        {
            get { return isInitialized && !parameters.IsNull(ParameterName.DefibMonitorVolume); }
        }

        #endregion

        #region Constructor

        public MonitorButtonsService()
        {
            // Binds to the global SimulatorApi instances.
            parameters = SimulatorApi.SimulatorApi.Parameters;
            profileSettings = SimulatorApi.SimulatorApi.ProfileSettings;
        }

        public MonitorButtonsService(ISimulatorParameters parameters, IProfileSettings profileSettings)
        {
            // A null argument falls back to the matching global, so tests may pass only one of the
            // dependencies.
            this.parameters = parameters ?? SimulatorApi.SimulatorApi.Parameters;
            this.profileSettings = profileSettings ?? SimulatorApi.SimulatorApi.ProfileSettings;
        }

        #endregion

        #region Initialization

        public void Initialize()
        {
            // Repeated calls are ignored, so handlers are subscribed once per instance.
            if (isInitialized) return;
            // The flag is set before subscribing, so any handler that runs during Subscribe
            // already reads live values instead of defaults.
            isInitialized = true;

            Subscribe();
        }

        private void Subscribe()
        {
            // EcgSensor and EcgOn both end in EcgCheckedChanged, because IsEcgChecked combines the
            // two; EcgOn goes through a forwarding handler.
            parameters.Subscribe(ParameterName.EcgSensor, OnEcgSensorChanged);
            parameters.Subscribe(ParameterName.EcgOn, OnEcgOnChanged);
            // Both pads parameters share one handler because IsPadsChecked depends on both.
            parameters.Subscribe(ParameterName.EcgPadsOn, OnEcgPadsSensorChanged);
            parameters.Subscribe(ParameterName.EcgPadsSensor, OnEcgPadsSensorChanged);
            parameters.Subscribe(ParameterName.ArtificialShow12LeadECG, OnArtificialShow12LeadECGChanged);
            // This handler writes ArtificialShow12LeadECG, whose own subscription on the line
            // above then raises Ecg2CheckedChanged as well.
            parameters.Subscribe(ParameterName.PmShow12LeadEcg, OnPmShow12LeadEcgChanged);

            // All three SpO2 inputs of IsSpo2Checked share one handler, so a change to any of them
            // re-evaluates the combined state.
            parameters.Subscribe(ParameterName.Spo2On, OnSpo2Changed);
            parameters.Subscribe(ParameterName.Spo2SensorAttachGui, OnSpo2Changed);
            parameters.Subscribe(ParameterName.Spo2ProbeAttached, OnSpo2Changed);

            parameters.Subscribe(ParameterName.AbpSensor, OnAbpChanged);
            parameters.Subscribe(ParameterName.AbpOn, OnAbpChanged);

            parameters.Subscribe(ParameterName.CvpSensor, OnCvpChanged);
            parameters.Subscribe(ParameterName.CvpOn, OnCvpChanged);

            parameters.Subscribe(ParameterName.PapSensor, OnPapChanged);
            parameters.Subscribe(ParameterName.PapOn, OnPapChanged);

            parameters.Subscribe(ParameterName.Co2Sensor, OnCo2Changed);
            parameters.Subscribe(ParameterName.Co2On, OnCo2Changed);

            parameters.Subscribe(ParameterName.CtgSensor, OnCtgChanged);
            parameters.Subscribe(ParameterName.CtgOn, OnCtgChanged);

            parameters.Subscribe(ParameterName.TperiOn, OnTperiChanged);
            parameters.Subscribe(ParameterName.TbloodOn, OnTbloodChanged);

            parameters.Subscribe(ParameterName.AlarmsOn, OnAlarmsOnChanged);
            parameters.Subscribe(ParameterName.AlarmVolume, OnAlarmVolumeChanged);

            // Pause changes feed only SessionPausedChanged; the alarm and popup methods read
            // IsPaused directly each time they run.
            parameters.Subscribe(ParameterName.PauseSimulation, OnSessionPauseChanged);

            parameters.Subscribe(ParameterName.PmPowerMode, OnPowerChanged);
            parameters.Subscribe(ParameterName.PmActualLayoutIndex, OnLayoutIndexChanged);
            // Every change to the layout text reparses the whole layout and raises
            // MonitorLayoutChanged.
            parameters.Subscribe(ParameterName.SapsDialogLayoutAsText, OnLayoutTextChanged);

            // These three optional parameters are subscribed with an explicit EventType.OnChange
            // and an extra true argument, unlike the others; they are also the ones guarded by
            // Has... checks.
            parameters.Subscribe(ParameterName.Metronome, OnMetronomeChanged, EventType.OnChange, true);
            parameters.Subscribe(ParameterName.DefibMonitorVolume, OnDefibVolumeChanged, EventType.OnChange, true);
            parameters.Subscribe(ParameterName.PmCprFeedbackShown, OnCprFeedbackChanged, EventType.OnChange, true);
        }

        #endregion

        #region State Initialization

        /// <summary>
        /// Triggers initial events with current parameter values.
        /// Called after all listeners are subscribed (e.g. after event bindings).
        /// </summary>
        public void TriggerEventsWithInitialState()
        {
            // Handlers ignore sender and event arguments and re-read the store themselves, so null
            // arguments are enough to replay the current state.
            OnEcgSensorChanged(null, null);
            OnEcgPadsSensorChanged(null, null);
            OnArtificialShow12LeadECGChanged(null, null);
            OnSpo2Changed(null, null);
            OnAbpChanged(null, null);
            OnCvpChanged(null, null);
            OnPapChanged(null, null);
            OnCo2Changed(null, null);
            OnCtgChanged(null, null);
            OnTperiChanged(null, null);
            OnTbloodChanged(null, null);
            OnAlarmsOnChanged(null, null);
            OnAlarmVolumeChanged(null, null);
            OnPowerChanged(null, null);
            OnLayoutIndexChanged(null, null);
            // Metronome and CPR feedback are replayed unconditionally; if their parameters are
            // missing, the getters' try/catch turns a failed read into 0 or false.
            OnMetronomeChanged(null, null);
            OnCprFeedbackChanged(null, null);
            // Parsing the layout also refreshes IsDefibMonitor before MonitorLayoutChanged is
            // raised.
            OnLayoutTextChanged(null, null);

            // Defibrillator volume is replayed only when its parameter exists, so listeners see no
            // default volume of 4 on monitors without one.
            if (HasDefibVolume)
            {
                OnDefibVolumeChanged(null, null);
            }
        }

        #endregion

        #region Event Handlers

        private void OnEcgSensorChanged(object sender, PropertyChangedEventArgs e)
        {
            EcgCheckedChanged?.Invoke(IsEcgChecked);
        }

        private void OnEcgOnChanged(object sender, PropertyChangedEventArgs e)
        {
            // EcgOn affects the same combined state, so it reuses the sensor handler.
            OnEcgSensorChanged(null, null);
        }

        private void OnEcgPadsSensorChanged(object sender, PropertyChangedEventArgs e)
        {
            PadsCheckedChanged?.Invoke(IsPadsChecked);
        }

        private void OnArtificialShow12LeadECGChanged(object sender, PropertyChangedEventArgs e)
        {
            Ecg2CheckedChanged?.Invoke(IsEcg2Checked);
        }

        private void OnPmShow12LeadEcgChanged(object sender, PropertyChangedEventArgs e)
        {
            // Mirrors PmShow12LeadEcg into ArtificialShow12LeadECG, treating exactly 1 as true and
            // any other value as false. The flag is written only when it differs, which avoids
            // redundant writes. For example pm12Lead 2 with the flag true writes false and raises
            // both events with false.
            int pm12Lead = parameters.ReadInt(ParameterName.PmShow12LeadEcg);

            if (pm12Lead == 1)
            {
                if (!parameters.ReadBool(ParameterName.ArtificialShow12LeadECG))
                {
                    parameters.Write(ParameterName.ArtificialShow12LeadECG, true);
                }
            }
            else if (parameters.ReadBool(ParameterName.ArtificialShow12LeadECG))
            {
                parameters.Write(ParameterName.ArtificialShow12LeadECG, false);
            }

            // Both events use the value read at the start instead of re-reading the flag, so they
            // agree with the mirrored value even if the write has not yet taken effect.
            bool is12Lead = (pm12Lead == 1);
            PmShow12LeadEcgSyncChanged?.Invoke(is12Lead);
            Ecg2CheckedChanged?.Invoke(is12Lead);
        }

        private void OnSpo2Changed(object sender, PropertyChangedEventArgs e)
        {
            Spo2CheckedChanged?.Invoke(IsSpo2Checked);
        }

        private void OnAbpChanged(object sender, PropertyChangedEventArgs e)
        {
            AbpCheckedChanged?.Invoke(IsAbpChecked);
        }

        private void OnCvpChanged(object sender, PropertyChangedEventArgs e)
        {
            CvpCheckedChanged?.Invoke(IsCvpChecked);
        }

        private void OnPapChanged(object sender, PropertyChangedEventArgs e)
        {
            PapCheckedChanged?.Invoke(IsPapChecked);
        }

        private void OnCo2Changed(object sender, PropertyChangedEventArgs e)
        {
            Co2CheckedChanged?.Invoke(IsCo2Checked);
        }

        private void OnCtgChanged(object sender, PropertyChangedEventArgs e)
        {
            CtgCheckedChanged?.Invoke(IsCtgChecked);
        }

        private void OnTperiChanged(object sender, PropertyChangedEventArgs e)
        {
            TperiCheckedChanged?.Invoke(IsTperiChecked);
        }

        private void OnTbloodChanged(object sender, PropertyChangedEventArgs e)
        {
            TbloodCheckedChanged?.Invoke(IsTbloodChecked);
        }

        private void OnAlarmsOnChanged(object sender, PropertyChangedEventArgs e)
        {
            // True means alarms are off: AlarmsOn 0 gives true, and 1 or any other value gives
            // false. Before initialization it is false.
            bool isPaused = isInitialized && parameters.ReadInt(ParameterName.AlarmsOn) == 0;
            AlarmsOnChanged?.Invoke(isPaused);
        }

        private void OnAlarmVolumeChanged(object sender, PropertyChangedEventArgs e)
        {
            AlarmVolumeChanged?.Invoke(AlarmVolume);
        }

        private void OnDefibVolumeChanged(object sender, PropertyChangedEventArgs e)
        {
            DefibVolumeChanged?.Invoke(DefibVolume);
        }

        private void OnMetronomeChanged(object sender, PropertyChangedEventArgs e)
        {
            MetronomeValueChanged?.Invoke(MetronomeValue);
        }

        private void OnCprFeedbackChanged(object sender, PropertyChangedEventArgs e)
        {
            CprFeedbackChanged?.Invoke(IsCprFeedbackShown);
        }

        private void OnPowerChanged(object sender, PropertyChangedEventArgs e)
        {
            PowerOnChanged?.Invoke(PowerOn);
        }

        private void OnLayoutIndexChanged(object sender, PropertyChangedEventArgs e)
        {
            LayoutIndexChanged?.Invoke(LayoutIndex);
        }

        private void OnSessionPauseChanged(object sender, PropertyChangedEventArgs e)
        {
            SessionPausedChanged?.Invoke(IsPaused);
        }

        private void OnLayoutTextChanged(object sender, PropertyChangedEventArgs e)
        {
            ParseLayout();
        }

        #endregion

        #region Public Methods - Sensor Actions

        /// <summary>
        /// Tags are matched exactly and case-sensitively; an unknown tag does nothing. NBP has its
        /// own method, HandleNbpClick.
        /// </summary>
        public void HandleSensorButtonClick(string buttonTag)
        {
            switch (buttonTag)
            {
                case "ECG": HandleEcgClick(); break;
                case "Pads": HandlePadsClick(); break;
                // ECG2 only asks the store to trigger an event on ArtificialShow12LeadECG; no
                // value is written here.
                case "ECG2": parameters.TriggerEvent(ParameterName.ArtificialShow12LeadECG); break;
                case "ABP": HandleDirectSensorClick(ParameterName.AbpOn, ParameterName.AbpSensor); break;
                case "CO2": HandleDirectSensorClick(ParameterName.Co2On, ParameterName.Co2Sensor); break;
                case "CVP": HandleDirectSensorClick(ParameterName.CvpOn, ParameterName.CvpSensor); break;
                case "PAP": HandleDirectSensorClick(ParameterName.PapOn, ParameterName.PapSensor); break;
                case "SpO2": HandleSpo2Click(); break;
                case "CTG": HandleCtgClick(); break;
                case "Tperi": HandleToggleInt(ParameterName.TperiOn); break;
                case "Tblood": HandleToggleInt(ParameterName.TbloodOn); break;
            }
        }

        /// <summary>
        /// Writes only EcgOn and never the EcgSensor value. When ECG is off, the click switches it
        /// on and triggers a sensor event only if no sensor is attached. When ECG is already on,
        /// every click triggers the sensor event.
        /// </summary>
        private void HandleEcgClick()
        {
            if (parameters.ReadInt(ParameterName.EcgOn) == 0)
            {
                parameters.Write(ParameterName.EcgOn, 1);

                if (!parameters.ReadBool(ParameterName.EcgSensor))
                {
                    parameters.TriggerEvent(ParameterName.EcgSensor);
                }
            }
            else
            {
                parameters.TriggerEvent(ParameterName.EcgSensor);
            }
        }

        /// <summary>
        /// Same pattern as the ECG click, applied to the pads parameters.
        /// </summary>
        private void HandlePadsClick()
        {
            if (parameters.ReadInt(ParameterName.EcgPadsOn) == 0)
            {
                parameters.Write(ParameterName.EcgPadsOn, 1);

                if (!parameters.ReadBool(ParameterName.EcgPadsSensor))
                {
                    parameters.TriggerEvent(ParameterName.EcgPadsSensor);
                }
            }
            else
            {
                parameters.TriggerEvent(ParameterName.EcgPadsSensor);
            }
        }

        /// <summary>
        /// The first click from off sets the on flag to 1 and attaches the sensor; later clicks
        /// only flip the sensor, and the on flag is never reset here. Trace: on 0 and sensor false
        /// give on 1 and sensor true, the next click gives sensor false with on still 1, and the
        /// one after gives sensor true.
        /// </summary>
        private void HandleDirectSensorClick(ParameterName onParam, ParameterName sensorParam)
        {
            if (parameters.ReadInt(onParam) == 0)
            {
                parameters.Write(onParam, 1);

                if (!parameters.ReadBool(sensorParam))
                {
                    parameters.Write(sensorParam, true);
                }
            }
            else
            {
                if (!parameters.ReadBool(sensorParam))
                {
                    parameters.Write(sensorParam, true);
                }
                else
                {
                    parameters.Write(sensorParam, false);
                }
            }
        }

        /// <summary>
        /// The first click switches SpO2 on and attaches it through the GUI flag. Later clicks
        /// toggle only the GUI flag while no physical probe is attached. With a probe attached, the
        /// click detaches it.
        /// </summary>
        private void HandleSpo2Click()
        {
            if (parameters.ReadInt(ParameterName.Spo2On) == 0)
            {
                parameters.Write(ParameterName.Spo2On, 1);
                parameters.Write(ParameterName.Spo2SensorAttachGui, 1);
            }
            else
            {
                if (!parameters.ReadBool(ParameterName.Spo2ProbeAttached))
                {
                    if (parameters.ReadInt(ParameterName.Spo2SensorAttachGui) == 1)
                    {
                        parameters.Write(ParameterName.Spo2SensorAttachGui, 0);
                    }
                    else
                    {
                        parameters.Write(ParameterName.Spo2SensorAttachGui, 1);
                    }
                }
                else
                {
                    // A physical probe is detached by clearing its flag; the GUI attach flag is
                    // left as it is.
                    parameters.Write(ParameterName.Spo2ProbeAttached, false);
                }
            }
        }

        /// <summary>
        /// Only the CTG sensor flag is toggled; CtgOn is changed by ToggleEfm.
        /// </summary>
        private void HandleCtgClick()
        {
            if (!parameters.ReadBool(ParameterName.CtgSensor))
            {
                parameters.Write(ParameterName.CtgSensor, true);
            }
            else
            {
                parameters.Write(ParameterName.CtgSensor, false);
            }
        }

        /// <summary>
        /// Any nonzero value counts as on and is written back as 0; for example 2 becomes 0, and 0
        /// becomes 1.
        /// </summary>
        private void HandleToggleInt(ParameterName paramName)
        {
            if (parameters.ReadInt(paramName) == 0)
            {
                parameters.Write(paramName, 1);
            }
            else
            {
                parameters.Write(paramName, 0);
            }
        }

        /// <summary>
        /// Makes sure the cuff is attached and NBP is on, then starts or ends a measurement, and
        /// finally clears a pending stat request.
        /// </summary>
        public void HandleNbpClick()
        {
            if (!parameters.ReadBool(ParameterName.AttachNibpCuff))
            {
                parameters.Write(ParameterName.AttachNibpCuff, true);
            }

            if (parameters.ReadInt(ParameterName.NbpOn) == 0)
            {
                parameters.Write(ParameterName.NbpOn, 1);
            }

            // A measurement starts only when none is running and no stat is pending. Otherwise a
            // running measurement (NbpMeasuring 1) is ended by writing NbpEndMeasuring rather than
            // clearing NbpMeasuring. The else-if reads NbpMeasuring again from the store.
            if (parameters.ReadInt(ParameterName.NbpMeasuring) == 0 &&
                parameters.ReadInt(ParameterName.NbpStat) == 0)
            {
                parameters.Write(ParameterName.NbpMeasuring, 1);
            }
            else if (parameters.ReadInt(ParameterName.NbpMeasuring) == 1)
            {
                parameters.Write(ParameterName.NbpEndMeasuring, 1);
            }

            // Runs after the start/end step. With NbpMeasuring 0 and NbpStat 1, the click neither
            // starts nor ends a measurement and only clears stat.
            if (parameters.ReadInt(ParameterName.NbpStat) == 1)
            {
                parameters.Write(ParameterName.NbpStat, 0);
            }
        }

        #endregion

        #region Public Methods - Alarms and Power

        public void TogglePower()
        {
            // PowerOn reads false before Initialize, so a call at that point always writes true.
            bool newState = !PowerOn;
            parameters.Write(ParameterName.PmPowerMode, newState);
        }

        /// <summary>
        /// Cycles through three display states, reading both flags before any write. Showing vitals
        /// with CTG on turns CTG off. Showing vitals with CTG off turns CTG on and hides vitals.
        /// Hidden vitals turns both on. Starting from (vitals, CTG) = (true, true) the sequence is
        /// (true, false), (false, true), (true, true).
        /// </summary>
        public void ToggleEfm()
        {
            bool showVitals = parameters.ReadBool(ParameterName.PmShowVitals);
            bool ctgOn = parameters.ReadBool(ParameterName.CtgOn);

            if (showVitals)
            {
                if (ctgOn)
                {
                    parameters.Write(ParameterName.CtgOn, false);
                }
                else
                {
                    parameters.Write(ParameterName.CtgOn, true);
                    parameters.Write(ParameterName.PmShowVitals, false);
                }
            }
            else
            {
                parameters.Write(ParameterName.CtgOn, true);
                parameters.Write(ParameterName.PmShowVitals, true);
            }
        }

        public void ToggleMetronome()
        {
            if (!HasMetronome) return;

            // Any nonzero metronome value is written back as 0, and 0 becomes 1.
            if (parameters.ReadInt(ParameterName.Metronome) == 0)
            {
                parameters.Write(ParameterName.Metronome, 1);
            }
            else
            {
                parameters.Write(ParameterName.Metronome, 0);
            }
        }

        public void ToggleCprFeedback()
        {
            if (!HasCprFeedback) return;
            // Toggles from the getter's value, which is false before initialization or when the
            // read fails.
            bool newState = !IsCprFeedbackShown;
            parameters.Write(ParameterName.PmCprFeedbackShown, newState);
        }

        public void ToggleAlarmPause()
        {
            // Ignored while the simulation is paused. Only exactly 1 is turned off; 0 or any other
            // value, such as 2, is written as 1.
            if (IsPaused) return;

            if (parameters.ReadInt(ParameterName.AlarmsOn) == 1)
            {
                parameters.Write(ParameterName.AlarmsOn, 0);
            }
            else
            {
                parameters.Write(ParameterName.AlarmsOn, 1);
            }
        }

        public int GetAlarmPauseTimeout()
        {
            // The setting is returned as read, with no range check or fallback.
            return profileSettings.GetInt(AlarmPauseTimeoutKey, "");
        }

        public void ToggleAlarmSilence()
        {
            if (IsPaused) return;

            // Unlike the alarm pause, this compares with 0, so any nonzero silence value, such as
            // 2, is written as 0.
            if (parameters.ReadInt(ParameterName.AlarmsSilenced) == 0)
            {
                parameters.Write(ParameterName.AlarmsSilenced, 1);
            }
            else
            {
                parameters.Write(ParameterName.AlarmsSilenced, 0);
            }
        }

        public void ClosePmPopups()
        {
            if (IsPaused) return;
            // Writes the fixed value 2 to PopupsOnPMControl; nothing is written while the session
            // is paused.
            parameters.Write(ParameterName.PopupsOnPMControl, 2);
        }

        public void SetAlarmVolume(int volume)
        {
            // The volume is written unchecked with no range limit, and it works even before
            // Initialize.
            parameters.Write(ParameterName.AlarmVolume, volume);
        }

        public void SetDefibVolume(int volume)
        {
            // Does nothing on monitors whose store holds no defibrillator volume parameter.
            if (!HasDefibVolume) return;
            parameters.Write(ParameterName.DefibMonitorVolume, volume);
        }

        #endregion

        #region Private Methods - Layout Parsing

        /// <summary>
        /// Rebuilds the sensor list from scratch on each call. Lines are split on newline and
        /// fields on tab, and the first field selects the sensor.
        /// </summary>
        private void ParseLayout()
        {
            var activeSensors = new List<string>();
            // Reset before the read, so a read that throws or returns null leaves the flag false
            // without raising MonitorLayoutChanged.
            IsDefibMonitor = false;

            string rawLayout;
            try
            {
                rawLayout = parameters.ReadString(ParameterName.SapsDialogLayoutAsText);
            }
            catch
            {
                return;
            }

            if (rawLayout == null) return;

            // Split always returns at least one element, so parts[0] is always valid. An empty
            // layout string gives one empty line, matches nothing, and raises the event with an
            // empty list.
            var lines = rawLayout.Split('\n');
            foreach (var line in lines)
            {
                var parts = line.Split('\t');
                // Fixed first fields are compared exactly. For the waveForm and numeric prefixes
                // the second field names the signal; for example "waveForm3\tCO2" adds "CO2", and
                // a prefixed line with no tab is skipped.
                if (parts[0].Equals("nbp"))
                {
                    activeSensors.Add("NBP");
                }
                else if (parts[0].Equals("WaveformAEDLayout"))
                {
                    activeSensors.Add("Pads");
                }
                else if (parts[0].Equals("WaveformDefibLayout"))
                {
                    // The defibrillator layout adds no sensor; it only sets the flag that is
                    // passed with the list.
                    IsDefibMonitor = true;
                }
                else if (parts[0].StartsWith("waveForm") && parts.Length > 1)
                {
                    switch (parts[1])
                    {
                        case "Arterial BP": activeSensors.Add("ABP"); break;
                        case "CO2": activeSensors.Add("CO2"); break;
                        case "CVP": activeSensors.Add("CVP"); break;
                        case "PAP": activeSensors.Add("PAP"); break;
                        case "Pleth(SpO2)": activeSensors.Add("SpO2"); break;
                        case "Primary ECG Lead": activeSensors.Add("ECG"); break;
                        case "Secondary ECG Lead": activeSensors.Add("ECG2"); break;
                        case "Pads ECG Lead": activeSensors.Add("Pads"); break;
                    }
                }
                else if (parts[0].StartsWith("numeric") && parts.Length > 1)
                {
                    switch (parts[1])
                    {
                        case "Pleth(SpO2)": activeSensors.Add("SpO2"); break;
                        case "Tperi": activeSensors.Add("Tperi"); break;
                        case "Tblood": activeSensors.Add("Tblood"); break;
                    }
                }
            }

            // Duplicates are kept. A layout with a "Pleth(SpO2)" waveform and a "Pleth(SpO2)"
            // numeric lists "SpO2" twice, and the AED layout plus a pads ECG waveform lists "Pads"
            // twice.
            MonitorLayoutChanged?.Invoke(activeSensors, IsDefibMonitor);
        }

        #endregion
    }
}
