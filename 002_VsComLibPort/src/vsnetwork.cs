namespace VsComLibPort
{
    public enum ConnectionStates
    {
        PRE_CONNECTION = 0,			/// Waiting for connecting
        CONNECTED						/// Connected
    }

    public enum NetworkMessageType_t
    {
        NETWORK_MESSAGE = 0,			/// Indicating that a regular network messages will be sent
        CONNECTION_RESPONSE = 0,		/// A client's handshake replies, sent as network messages
        VALUE_MESSAGE,					/// Indicating that parameter messages will be sent
        /// <summary>
        /// This value is set apart at 128 instead of following on as 2.
        /// </summary>
        LARGE_MESSAGE = 128				/// Indicating that large messages will be sent
    }


    public interface INetworkBase
    {
        /// <summary>
        /// Notify that a client has been denied.
        /// </summary>
        /// <param name="clientId"></param>
        void OnDenyClient(int clientId);

        /// <summary>
        /// Notify that a client has been swapped with another one (meaning new value in ParameterValue)
        /// </summary>
        /// <param name="oldId"></param>
        /// <param name="newId"></param>
        void OnClientSwapId(int oldId, int newId);

        /// <summary>
        /// Notify that a client has been accepted.
        /// </summary>
        /// <param name="clientId"></param>
        void OnAcceptClient(int clientId);

        /// <summary>
        /// Distribute a message from a given client (contained in ParameterValue) to connected recipients.  
        /// </summary>
        /// <param name="parameter">The parameter containing data and sent by one client</param>
        /// <param name="messageType">Whether if shared messages should be locked (among client) or not</param>
        /// <param name="clientId">The id of the client emitting the data sent and that will be forwardded to other clients</param>
        void DistributeParameter(Parameter parameter, NetworkMessageType_t messageType, int clientId);
    }

    /// <summary>
    /// Unknown is the default value, 0, so a manager reports Unknown until the first connect or
    /// disconnect.
    /// </summary>
    public enum VSConnectionStatus
    {
        Unknown,
        Connected,
        Disconnected
    }


    /// <summary>
    /// Member names are sent and parsed as text through ToString and Enum.TryParse. Renaming a
    /// member changes the name used on the wire and in the watch list.
    /// </summary>
    public enum VSParameter
    {
        /// <summary>
        /// These members take implicit values counting up from 0. Inserting a member above
        /// __StartOfDependentParameters shifts the numbers of every member after it.
        /// </summary>
        DeviceUsed,
        PlatformUsed,
        RunningMode,
        ClientWarning,
        ServerVersion,

        AirwayBlockage,
        AuscultationFocus,
        Bleeding,
        BleedingRate,
        BPCuffCalibrationResult,
        BPCuffGain,
        BPCuffPressure,
        BUBatteries,
        BUBatteryStatus,
        BUBoardControllerVersion,
        BUBuildStamp,
        BUHardwareVersion,
        BUHostName,
        BUClientConnected,
        BUSerial,
        SimulatorSerial,
        BUSystemVersion,
        BUUID,
        BUWiFiMac,
        BUWiFiIp,
        BUWiFiSsid,
        BUWiFiFrequency,
        BUWiFiSignalStrength,
        BUWiFiStatus,
        BUWiredMac,
        BUWiredIp,
        BUWiredStatus,
        BUConnectToSsid,
        BUConnectToUsername,
        BUConnectToPassword,
        BUEventConnectToWiFi,
        BUConnectAudio,
        BUDisconnectAudio,
        BUConnectAudioToIP,
        AudioRTPBufferTimeMs,
        BUMicStatus,
        BUAudioConnected,
        BUEnableStreams,
        EventServerPing,
        EventCheckedPulseCarotid,
        EventCheckedPulseBrachialLeft,
        EventCheckedPulseBrachialRight,
        EventCheckedPulseRadialLeft,
        EventCheckedPulseRadialRight,
        ChestRise,
        ClientHostname,
        CompleteFilteredLog,
        CPRmeterConnected,
        CurrentManikinType,
        CurrentManikinTypeStr,
        CurrentSoundRouting,
        Cyanosis,
        CyanosisThreshold,
        CyanosisLevel,
        EventActivateWaiting,
        EventCancelWaiting,
        EventCompression,
        EventBUBatteryCritical,
        EventBUBatteryFatal,
        EventBUBatteryLow,
        EventBUPowerDownFromRC,
        EventBUPoweringDown,
        EventCalibrateCuff,
        EventGroupCount,
        EventHeadTilt,
        EventJawThrust,
        EventNewLogFile,
        EventReqCompleteLog,
        EventSaveCustomState,
        EventCprSingleCompression,
        EventVentilationLeft,
        EventVentilationRight,
        SingleVentilationLeft,
        SingleVentilationRight,
        EventBPMeasured,
        ExhaleCO2,
        Instructor,
        IOSoftwareVersion,
        Language,
        LastActivateTime,
        LegacyIAEnablePacing,
        LegacyIAPacingSpike,
        LegacyIAEnableExhaleInhale,
        LegacyIAEventExhale,
        LegacyIAEventInhale,
        LineInVolume,
        LinkBoxName,
        SessionSyncStatus,
        LogDeleteEntry,
        LogEventTime,
        ManikinBatteryStatus,
        ManikinPower,
        EventManikinShaked,
        ManikinState,
        ManikinUpdateProgress,
        ManikinUpdateInfo,
        ManikinUpdateInfos,
        ManikinUpdate,
        ManikinUpdateResult,
        MovementRate,
        NewLogEvent,
        PalpatingPulseBrachial,
        PalpatingPulseCarotid,
        PalpatingPulseFemoral,
        PalpatingPulseRadial,
        Participant1,
        Participant2,
        Participant3,
        PatientAge,
        PatientAgeOverride,
        PatientGender,
        PatientGenderOverride,
        PatientWeight,
        PMAttach3leadECG,
        PMObtain12leadECG,
        PMAttachABPSensor,
        PMAttachPulseOximeter,
        PMAttachNIBPCuff,
        Pneumothorax,
        PneumothoraxStrength,
        ServerBuildStamp,
        ServerSystemVersion,
        SessionName,
        SessionState,
        SessionTime,
        SessionTimeFactor,
        StomachDistension,
        SystemTime,
        SystemTimeLocation,
        SetManikinType,
        StateChangeCommands,
        StateCount,
        StateName,
        ValidateParametersEnabled,
        TestPacingSpike,
        ThemeCount,
        ThemeId,
        ThemeName,
        TongueEdema,
        TongueEdemaStrength,
        TransitionProgress,
        UrineStrength,
        Urine,
        UseFahrenheit,
        Uterus,
        UterusStrength,
        VirtualServer,

        WaitingStateId,

        RealtimeCompressionDepth,
        RealtimeCompressionCount,
        RealtimeCompressionRate,
        RealtimeCompressionStarted,
        RealtimeCompressionForce,
        RealtimeCompressionReleaseDepthEvent,
        RealtimeCompressionPeakDepthEvent,
        CompShallowFeedbackLevel2,
        CompLeaningFeedbackLevel2,
        RealtimeInactivityTime,
        RealtimeCompressionPeakDepth,
        RealtimeCompressionReleaseDepth,
        RealtimeCompressionReleaseForce,
        RealtimeVentilationVolume,

        ECGConfig,
        HR,
        RR,
        BP,
        MaxBP,
        MovementState,
        CompressorOn,
        CompressorSetting,
        Seizure,
        LungSoundLeft,
        LungSoundRight,
        VocalSound,
        EventPlayVocalSound,
        VocalSoundPlaying,
        VocalSoundProgress,
        VocalSoundRepeat,
        EventGetManikinType,
        EventPlayKorotkoffSound,
        KorotkoffSound,

        ScenarioCommand,
        ScenarioCommandResult,
        ScenarioView,
        ScenarioFrameName,
        ScenarioFrameDesc,
        ScenarioFrameTime,
        ScenarioEventsViewTime,
        ScenarioViewItemRemoved,
        ScenarioViewItemCount,
        ScenarioViewItemTrigger,
        ScenarioViewItemHighlight,
        ScenarioWarning,
        ScenarioInstructorPopup,
        ScenarioTrends,

        ParamsRefreshing,
        BUConnectToAdhoc,
        BUConnectToChannel,
        BUWiFiChannel,
        BUWiFiState,
        BUFlightMode,
        BUFlightModeStatus,

        ShockLinkVersion,
        ShockLinkFirmwareUpdateVersion,
        /// <summary>
        /// The last implicit member has to stay below 1000, or it would collide with the dependent
        /// range or fall into it.
        /// </summary>
        ShockLinkEnterBoot,

        // Parameters dependant on other parameters
        __StartOfDependentParameters = 1000,

        /// <summary>
        /// Implicit numbering restarts here at 1001 and counts up from the marker.
        /// </summary>
        BPSystolic,
        BPDiastolic,
        PulseCentral,
        PulsePeripheral,
        OverridePulse,
        MaxBPSystolic,
        MaxBPDiastolic,
        SeizureOn,
        SeizureType,
        SeizureStrength,
        Rhythm,
        ExtraSystoleType,
        ExtraSystoleProbability,
        VFAmplitude,
        AVBlockRatio,
        ACArtifacts,
        MuscularArtifacts,
        HyperkalemiaSeverity,
        AsystoleType,
        StElevation,
        PEA,
    }

    public enum NetworkClientTypes
    {
        /// <summary>
        /// The -1 value is kept apart from the real client types, which run from 0 to 3.
        /// </summary>
        UNDEFINED_CLIENT_TYPE = -1,
        MASTER_CLIENT_TYPE = 0,
        LISTENER_CLIENT_TYPE = 1,
        DEBUG_CLIENT_TYPE = 2,
        BRIDGE_CLIENT_TYPE = 3
    }

    /// <summary>
    /// Values of 1 and above identify clients, 0 is the server, and the negative values mark
    /// internal or undefined modifiers.
    /// </summary>
    public enum ParameterLastModified_t
    {
        MODIFIER_INTERNAL = -2,
        MODIFIER_NOT_DEFINED = -1,
        MODIFIER_SERVER = 0,
        MODIFIER_FIRST_CLIENT = 1
    }

    /// <summary>
    /// Owner stamped on parameters the server sends; clients act on server messages whose
    /// LastModifier is 0.
    /// </summary>
    public enum ParameterOwner_t
    {
        FromBridge = 0
    }

    public enum ParameterType_t
    {
        /// <summary>
        /// These values count up from 0 in declaration order, so inserting a member changes the
        /// numbers of every member after it.
        /// </summary>
        INT32VALUE_TYPE = 0,
        STRINGVALUE_TYPE,
        BOOLVALUE_TYPE,
        EVENT_TYPE,
        LISTVALUE_TYPE,
        DOUBLEVALUE_TYPE,
        /// <summary>
        /// UNKNOWN_TYPE is last and takes the value 6.
        /// </summary>
        UNKNOWN_TYPE
    }

    public enum BUWiFiStatus
    {
        /// <summary>
        /// These values go up in steps of 10, which leaves the numbers in between unused.
        /// </summary>
        NM_DEVICE_STATE_UNKNOWN = 0,
        NM_DEVICE_STATE_UNMANAGED = 10,  /* the device is not managed by NetworkManager */
        NM_DEVICE_STATE_UNAVAILABLE = 20,  /* the device cannot be used (carrier off, rfkill, etc) */
        NM_DEVICE_STATE_DISCONNECTED = 30,  /* the device is not connected */
        NM_DEVICE_STATE_PREPARE = 40,  /* the device is preparing to connect */
        NM_DEVICE_STATE_CONFIG = 50,  /* the device is being configured */
        NM_DEVICE_STATE_NEED_AUTH = 60,  /* the device is awaiting secrets necessary to continue connection */
        NM_DEVICE_STATE_IP_CONFIG = 70,  /* the device is requesting IPv4 and/or IPv6 addresses */
        NM_DEVICE_STATE_IP_CHECK = 80,  /* the device is checking whether the IP addresses are still valid */
        NM_DEVICE_STATE_SECONDARIES = 90,  /* the device is waiting for secondary connections to be up */
        NM_DEVICE_STATE_ACTIVATED = 100,  /* the device has a network connection, either local or global */
        NM_DEVICE_STATE_DEACTIVATING = 110,  /* a disconnection from the current network connection was requested, and the device is cleaning up resources used for that connection */
        NM_DEVICE_STATE_FAILED = 120,  /* the device failed to connect to the requested network and is cleaning up the connection request */
    }

    /// <summary>
    /// The values are 0, 2 and 4, so 0 means enabled and a value that is not listed matches no
    /// member.
    /// </summary>
    public enum FligtModeFlag
    {
        FLIGHT_MODE_ENABLED = 0,
        FLIGHT_MODE_DISABLED = 2,
        FLIGHT_MODE_TRANSITION = 4
    }

    public enum NetworkState
    {
        /// <summary>
        /// Value 1 is not defined here, so a received 1 has no named member.
        /// </summary>
        NETWORK_STATE_UNAVAILABLE = 0,
        NETWORK_STATE_DEACTIVATING = 2,
        NETWORK_STATE_ACTIVATING = 3,
        NETWORK_STATE_FAILED = 4,
        NETWORK_STATE_DISCONNECTED = 5,
        NETWORK_STATE_PREPARE = 6,
        NETWORK_STATE_CONFIG = 7,
        NETWORK_STATE_AUTHENTICATING = 8,	// 802.1x authentification
        NETWORK_STATE_NEED_AUTH = 9,
        NETWORK_STATE_COMPLETED = 10,
        NETWORK_STATE_IP_CONFIG = 11,
        NETWORK_STATE_ACTIVATED = 12,
    }


}
