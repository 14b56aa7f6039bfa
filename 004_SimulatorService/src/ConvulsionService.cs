/*
 * Exposes convulsion-related manikin state (convulsion type, torso motion, muscle tone, head limp,
 * head seizure, seizure intensity and eye seizure) as typed getters, setters and change events
 * over the simulator parameter store. Until Initialize runs, each getter returns a fixed default
 * without reading the store, and Initialize subscribes the handlers once. Each handler re-reads
 * its value and raises the matching event, and TriggerEventsWithInitialState pushes all current
 * values out at once. The eye seizure is not a parameter of its own; it is closed eyelids combined
 * with a blink rate of 4, which this service writes and later restores. Static helpers ask the
 * manikin capabilities model which choices and ranges a given manikin supports.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using static Zalrevel.ScenarioFileLib.Enumerations;
using SimulatorApi;
using SimulatorService.Events;

namespace SimulatorService
{
    public class ConvulsionService
    {
        public event EventListener<ConvulsionTypeEnum> ConvulsionTypeChanged;
        public event EventListener<int> TorsoMotionPercentChanged;
        public event EventListener<MuscleToneTypeEnum> MuscleToneTypeChanged;
        public event EventListener<bool> IsHeadLimpActiveChanged;
        public event EventListener<bool> IsHeadSeizureActiveChanged;
        public event EventListener<int> SeizureIntensityPercentChanged;
        public event EventListener<bool> IsEyeSeizureActiveChanged;

        public ConvulsionTypeEnum ConvulsionType => GetConvulsionTypeOrDefault();
        /// <summary>
        /// The store holds a double that is truncated toward zero, so 37.9 reads as 37.
        /// </summary>
        public int TorsoMotionPercent => isInitialized ? (int)parameters.ReadDouble(ParameterName.TorsoMotionPercent) : 0;
        public MuscleToneTypeEnum MuscleToneType => GetMuscleToneTypeOrDefault();
        /// <summary>
        /// The &amp;&amp; short-circuits, so the store is never read before Initialize.
        /// </summary>
        public bool IsHeadLimpActive => isInitialized && parameters.ReadBool(ParameterName.HeadLimp);
        public bool IsHeadSeizureActive => isInitialized && parameters.ReadBool(ParameterName.HeadSeizure);
        public int SeizureIntensityPercent => isInitialized ? parameters.ReadInt(ParameterName.SeizureIntensityPercent) : 0;
        public bool IsEyeSeizureActive => GetEyeSeizureOrDefault();

        private readonly ISimulatorParameters parameters;
        /// <summary>
        /// Set only by Initialize and never reset; it gates both the getters and the subscription.
        /// </summary>
        private bool isInitialized;

        //These are used to track what the values were before we simulated a seizure event
        private const int VeryFastBlinkingRate = 4;
        /// <summary>
        /// Filled by SetIsEyeSeizureActive(true) and written back by false. If the store already
        /// shows closed lids at rate 4 when this instance disables the seizure, these defaults (no
        /// blinking, open lids) are written instead.
        /// </summary>
        private int storedBlinkSignal = (int)EyeBlinkRateEnum.NoBlinking;
        private string storedLidStatus = EyelidStatusEnum.Open.EyelidStatusEnumToString();

        public ConvulsionService()
        {
            this.parameters = SimulatorApi.SimulatorApi.Parameters;
        }

        /// <summary>
        /// A null argument falls back to the process-wide store.
        /// </summary>
        public ConvulsionService(ISimulatorParameters parameters)
        {
            this.parameters = parameters ?? SimulatorApi.SimulatorApi.Parameters;
        }

        /// <summary>
        /// The flag is set before subscribing, so a second call returns early and this method never
        /// registers the handlers twice.
        /// </summary>
        public void Initialize()
        {
            if (isInitialized)
            {
                return;
            }

            isInitialized = true;
            Subscribe();
        }

        private void Subscribe()
        {
            parameters.Subscribe(ParameterName.ConvulsionsType, OnConvulsionsTypeChanged);
            parameters.Subscribe(ParameterName.TorsoMotionPercent, OnTorsoMotionPercentChanged);
            parameters.Subscribe(ParameterName.MuscleToneType, OnMuscleToneTypeChanged);
            parameters.Subscribe(ParameterName.HeadLimp, OnHeadLimpChanged);
            parameters.Subscribe(ParameterName.HeadSeizure, OnHeadSeizureChanged);
            parameters.Subscribe(ParameterName.SeizureIntensityPercent, OnSeizureIntensityPercentChanged);
            parameters.Subscribe(ParameterName.EyelidStatus, OnEyeLidStatusChanged);
            parameters.Subscribe(ParameterName.BlinkingFrequenzy, OnBlinkingFrequencyChanged);
        }

        /// <summary>
        /// Calls every handler with null sender and args, which they ignore. Before Initialize the
        /// events carry the defaults: NoConvulsion, 0, Normal and false.
        /// </summary>
        public void TriggerEventsWithInitialState()
        {
            OnConvulsionsTypeChanged(null, null);
            OnTorsoMotionPercentChanged(null, null);
            OnMuscleToneTypeChanged(null, null);
            OnHeadLimpChanged(null, null);
            OnHeadSeizureChanged(null, null);
            OnSeizureIntensityPercentChanged(null, null);
            OnEyeLidStatusChanged(null, null);
            OnBlinkingFrequencyChanged(null, null);
        }

        private void OnConvulsionsTypeChanged(object sender, PropertyChangedEventArgs args)
        {
            ConvulsionTypeChanged?.Invoke(ConvulsionType);
        }

        private void OnTorsoMotionPercentChanged(object sender, PropertyChangedEventArgs args)
        {
            TorsoMotionPercentChanged?.Invoke(TorsoMotionPercent);
        }

        private void OnMuscleToneTypeChanged(object sender, PropertyChangedEventArgs args)
        {
            MuscleToneTypeChanged?.Invoke(MuscleToneType);
        }

        private void OnHeadLimpChanged(object sender, PropertyChangedEventArgs args)
        {
            IsHeadLimpActiveChanged?.Invoke(IsHeadLimpActive);
        }

        private void OnHeadSeizureChanged(object sender, PropertyChangedEventArgs args)
        {
            IsHeadSeizureActiveChanged?.Invoke(IsHeadSeizureActive);
        }

        private void OnSeizureIntensityPercentChanged(object sender, PropertyChangedEventArgs args)
        {
            SeizureIntensityPercentChanged?.Invoke(SeizureIntensityPercent);
        }

        /// <summary>
        /// Both the eyelid and the blink handlers feed one event, because the eye seizure depends
        /// on both parameters.
        /// </summary>
        private void OnEyeLidStatusChanged(object sender, PropertyChangedEventArgs args)
        {
            OnEyeSeizureComponentChanged();
        }

        private void OnBlinkingFrequencyChanged(object sender, PropertyChangedEventArgs args)
        {
            OnEyeSeizureComponentChanged();
        }

        private void OnEyeSeizureComponentChanged()
        {
            IsEyeSeizureActiveChanged?.Invoke(IsEyeSeizureActive);
        }

        /// <summary>
        /// Closed eyelid text with a blink frequency of 4 gives true, while closed lids at 3 or
        /// open lids at 4 give false.
        /// </summary>
        private bool GetEyeSeizureOrDefault()
        {
            if (!isInitialized)
            {
                return false;
            }

            var eyelidStatus = parameters.ReadString(ParameterName.EyelidStatus);
            var blinkingFrequency = parameters.ReadInt(ParameterName.BlinkingFrequenzy);

            return eyelidStatus == EyelidStatusEnum.Closed.EyelidStatusEnumToString() &&
                   blinkingFrequency == VeryFastBlinkingRate;
        }

        /// <summary>
        /// An unparsable string yields NoConvulsion instead of throwing; Enum.TryParse here is
        /// case-sensitive, and a numeric string parses even if it names no member.
        /// </summary>
        private ConvulsionTypeEnum GetConvulsionTypeOrDefault()
        {
            if (!isInitialized)
            {
                return ConvulsionTypeEnum.NoConvulsion;
            }

            var convulsionValue = parameters.ReadString(ParameterName.ConvulsionsType);

            var result = Enum.TryParse<ConvulsionTypeEnum>(convulsionValue, out var val)
                ? val
                : ConvulsionTypeEnum.NoConvulsion;

            return result;
        }

        /// <summary>
        /// Follows the same parse-or-default path as the convulsion type, with Normal as the
        /// fallback.
        /// </summary>
        private MuscleToneTypeEnum GetMuscleToneTypeOrDefault()
        {
            if (!isInitialized)
            {
                // This has to be the default enum state for the ui if its not initialized yet.
                return MuscleToneTypeEnum.Normal;
            }

            var muscleToneValue = parameters.ReadString(ParameterName.MuscleToneType);

            var result = Enum.TryParse<MuscleToneTypeEnum>(muscleToneValue, out var val)
                ? val
                : MuscleToneTypeEnum.Normal;

            return result;
        }

        /// <summary>
        /// Keeps only the manikin's choice strings that parse as T and pairs each original string
        /// with its enum value. A null choice list gives an empty list, and entries that fail to
        /// parse are dropped without notice.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, T>> GetSupportedEnumTypes<T>(
            ManikinNameEnum manikin, AllResponsesEnum response)
            where T : struct
        {
            var supportedTypes = ManikinCapabilitiesModel.get().GetChoices(response, manikin);

            if (supportedTypes == null)
            {
                return new List<KeyValuePair<string, T>>();
            }

            var result = new List<KeyValuePair<string, T>>();

            foreach (var type in supportedTypes)
            {
                if (Enum.TryParse<T>(type, out var enumVal))
                {
                    result.Add(new KeyValuePair<string, T>(type, enumVal));
                }
            }

            return result;
        }

        /// <summary>
        /// Works like GetSupportedEnumTypes, except each choice is translated through the
        /// response's enum map and must parse as an int. If either the choices or the map is null,
        /// the result is empty.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, int>> GetSupportedMappedValues(
            ManikinNameEnum manikin, AllResponsesEnum response)
        {
            var manikinCaps = ManikinCapabilitiesModel.get();
            var supportedTypes = manikinCaps.GetChoices(response, manikin);
            var enumMap = manikinCaps.GetEnumMap(response, out _, manikin);

            if (supportedTypes == null || enumMap == null)
            {
                return new List<KeyValuePair<string, int>>();
            }

            var result = new List<KeyValuePair<string, int>>();

            foreach (var type in supportedTypes)
            {
                if (int.TryParse(enumMap.LookUp(type), out var enumVal))
                {
                    result.Add(new KeyValuePair<string, int>(type, enumVal));
                }
            }

            return result;
        }

        public static IEnumerable<KeyValuePair<string, ConvulsionTypeEnum>> GetSupportedConvulsionTypes(
            ManikinNameEnum manikin)
        {
            return GetSupportedEnumTypes<ConvulsionTypeEnum>(manikin, AllResponsesEnum.ConvulsionType);
        }

        public static IEnumerable<KeyValuePair<string, int>> GetSupportedTorsoMotionValues(
            ManikinNameEnum manikin)
        {
            return GetSupportedMappedValues(manikin, AllResponsesEnum.TorsoMotionPercent);
        }

        public static IEnumerable<KeyValuePair<string, MuscleToneTypeEnum>> GetSupportedMuscleToneTypes(
            ManikinNameEnum manikin)
        {
            return GetSupportedEnumTypes<MuscleToneTypeEnum>(manikin, AllResponsesEnum.MuscleToneType);
        }

        public static bool GetIsSeizureIntensityAvailable(ManikinNameEnum manikin)
        {
            return ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.SeizureIntensityPercent, manikin);
        }
        
        public static bool GetIsLimpHeadAvailable(ManikinNameEnum manikin)
        {
            return ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.HeadLimp, manikin);
        }
        
        public static bool GetIsHeadSeizureAvailable(ManikinNameEnum manikin)
        {
            return ManikinCapabilitiesModel.get().HasFeature(AllResponsesEnum.HeadSeizure, manikin);
        }

        /// <summary>
        /// True only when the manikin supports blink frequency with Fast among its choices and
        /// eyelid status with Closed among its choices, the two parameters SetIsEyeSeizureActive
        /// writes.
        /// </summary>
        public static bool GetIsEyeSeizureAvailable(ManikinNameEnum manikin)
        {
            var manikinCaps = ManikinCapabilitiesModel.get();

            return manikinCaps.HasFeature(AllResponsesEnum.BlinkingFrequenzy, manikin) &&
                   manikinCaps.GetEnumChoices(typeof(EyeBlinkRateEnum), AllResponsesEnum.BlinkingFrequenzy, manikin)
                       .Contains(EyeBlinkRateEnum.Fast) &&
                   manikinCaps.HasFeature(AllResponsesEnum.EyesLidStatus, manikin) &&
                   manikinCaps.GetEnumChoices(typeof(EyelidStatusEnum), AllResponsesEnum.EyesLidStatus, manikin)
                       .Contains(EyelidStatusEnum.Closed);
        }

        /// <summary>
        /// The range is read for the Server platform, and casting each bound to int truncates a
        /// fractional bound, so 12.7 becomes 12.
        /// </summary>
        public static (int Min, int Max) GetSeizureIntensityRange(ManikinNameEnum manikin)
        {
            var range = ManikinCapabilitiesModel.get()
                .GetRange(AllResponsesEnum.SeizureIntensityPercent, PlatformNameEnum.Server, manikin);

            return ((int)range.Min, (int)range.Max);
        }

        /// <summary>
        /// Does nothing when the computed eye seizure state already matches the request, so a
        /// repeated enable cannot overwrite the saved pre-seizure values with the seizure values.
        /// </summary>
        public void SetIsEyeSeizureActive(bool enabled)
        {
            if (GetEyeSeizureOrDefault() == enabled)
            {
                return;
            }

            if (enabled)
            {
                // Record current eye lid state prior to setting animation
                storedLidStatus = parameters.ReadString(ParameterName.EyelidStatus);
                storedBlinkSignal = parameters.ReadInt(ParameterName.BlinkingFrequenzy);

                // Set to disable eye-lids and high fast blink frequency
                parameters.Write(ParameterName.EyelidStatus, EyelidStatusEnum.Closed.EyelidStatusEnumToString());
                parameters.Write(ParameterName.BlinkingFrequenzy, VeryFastBlinkingRate);
            }
            else
            {
                //Otherwise return to previous state
                parameters.Write(ParameterName.EyelidStatus, storedLidStatus);
                parameters.Write(ParameterName.BlinkingFrequenzy, storedBlinkSignal);
            }
        }

        public void SetConvulsionType(ConvulsionTypeEnum type)
        {
            // Stores the enum name, which is the same form GetConvulsionTypeOrDefault parses back.
            parameters.Write(ParameterName.ConvulsionsType, type.ToString());
        }

        public void SetMuscleToneType(MuscleToneTypeEnum type)
        {
            parameters.Write(ParameterName.MuscleToneType, type.ToString());
        }

        public void SetIsHeadLimpActive(bool enabled)
        {
            parameters.Write(ParameterName.HeadLimp, enabled);
        }

        public void SetIsHeadSeizureActive(bool enabled)
        {
            parameters.Write(ParameterName.HeadSeizure, enabled);
        }

        public void SetSeizureIntensityPercent(int percent)
        {
            parameters.Write(ParameterName.SeizureIntensityPercent, percent);
        }

        public void SetTorsoMotionPercent(int percent)
        {
            // Written as a double to match the ReadDouble in TorsoMotionPercent.
            parameters.Write(ParameterName.TorsoMotionPercent, (double)percent);
        }
    }
}
