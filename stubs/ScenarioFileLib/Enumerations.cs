// Stand-in for the scenario-file library's Enumerations (outside code that can't be had): only the
// enums and string conversions the services call. Scenario files store each value by its name.
using System;

namespace Zalrevel.ScenarioFileLib
{
    public static class Enumerations
    {
        /// <summary>Response ids of the scenario file; each names one thing a manikin can show.</summary>
        public enum AllResponsesEnum
        {
            PulseCentral, PulseNeck, PulseFemoral, PulseLeftLeg, PulseRightLeg, PulseLeftFoot, PulseRightFoot,
            PulseLeftArm, PulseRightArm, PulseLeftHand, PulseRightHand, PulseUmbilical,
            ConvulsionType, TorsoMotionPercent, MuscleToneType, SeizureIntensityPercent, HeadLimp, HeadSeizure,
            BlinkingFrequenzy, EyesLidStatus,
            AuscultationAorticLocation, AuscultationPulmonaryLocation, AuscultationTricuspidLocation,
            AuscultationMitralLocation, AuscultationWholeHeartLocation, AuscultationWholeBowelLocation,
            AuscultationLeftUpperBowelLocation, AuscultationLeftLowerBowelLocation,
            AuscultationRightUpperBowelLocation, AuscultationRightLowerBowelLocation,
            AuscultationRightAnteriorUpperLocation, AuscultationRightAnteriorMiddleLocation,
            AuscultationRightPosteriorUpperLocation, AuscultationRightPosteriorLowerLocation,
            AuscultationRightAnteriorLowerLocation, AuscultationRightAnteriorWholeLocation,
            AuscultationRightPosteriorWholeLocation, AuscultationLeftAnteriorUpperLocation,
            AuscultationLeftPosteriorUpperLocation, AuscultationLeftPosteriorLowerLocation,
            AuscultationLeftAnteriorLowerLocation, AuscultationLeftAnteriorWholeLocation,
            AuscultationLeftPosteriorWholeLocation, AuscultationBowelLocationPreset,
            AuscultationHeartLocationPreset, AuscultationLeftLungLocationPreset,
            AuscultationRightLungLocationPreset, AuscultationWholeLeftLungLocation,
            AuscultationWholeRightLungLocation,
            LEFTPUPIL_SIZE, CAROTID_PULSE, RADIAL_PULSE, MOTION_RESPONSE, CHEST_COMPRESSION, BLEED_RATE,
            BLEED_SEVERITY, BLEEDVESSEL,
            Blood, PleuraDischarge, ChestSecretion, GastricPumpFluid, ValpoFluid, ValpoInhalation, Serum,
            CyanosisLegend
        }

        public enum PulseEnum { Normal, Absent, Weak, Strong }

        public enum UterusMassageResponseEnum { NoResponse, Contracts }

        public enum ConvulsionTypeEnum { NoConvulsion, Tonic, Clonic }

        public enum MuscleToneTypeEnum { Normal, Limp, Stiff }

        /// <summary>The number is the blink rate the model takes.</summary>
        public enum EyeBlinkRateEnum { NoBlinking = 0, Fast = 4 }

        public enum EyelidStatusEnum { Open, Closed }

        public static string PulseEnumToString(PulseEnum value) => value.ToString();

        /// <summary>Null or empty text is the default strength, Normal; unknown text throws.</summary>
        public static PulseEnum PulseEnumFromString(string value) =>
            string.IsNullOrEmpty(value) ? PulseEnum.Normal : Parse<PulseEnum>(value);

        public static string UterusMassageResponseEnumToString(UterusMassageResponseEnum value) => value.ToString();

        public static UterusMassageResponseEnum UterusMassageResponseEnumFromString(string value) =>
            Parse<UterusMassageResponseEnum>(value);

        public static string EyelidStatusEnumToString(this EyelidStatusEnum value) => value.ToString();

        private static T Parse<T>(string value) where T : struct, Enum
        {
            if (Enum.TryParse(value, true, out T result) && Enum.IsDefined(result))
            {
                return result;
            }
            throw new ArgumentException($"'{value}' is not a {typeof(T).Name}");
        }
    }
}
