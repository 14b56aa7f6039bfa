/*
 * Describes auscultation sounds and maps listening locations and areas to the simulator parameters
 * and scenario response values that control them. AuscultationSoundInfo reads the current preset
 * names and blood pressure sound settings in one pass. AuscultationLocationMetadata is a fixed
 * lookup from each listening location to its area, sound parameter, volume parameter and response
 * value. AuscultationAreaMetadata chooses the parameters for a whole area by trying three tables
 * in a fixed order and keeping the first entry whose required features the given manikin supports.
 */
using System.Collections.Generic;
using System.Linq;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using SimulatorApi;

namespace SimulatorService.Sound
{
    /// <summary>
    /// Read-only snapshot of the auscultation presets and Korotkoff settings; the setters are
    /// private, so the values can only be filled in by FromParameters inside the class.
    /// </summary>
    public class AuscultationSoundInfo
    {
        public string HeartPresetName { get; private set; }
        public string LeftLungPresetName { get; private set; }
        public string RightLungPresetName { get; private set; }
        public string BowelPresetName { get; private set; }
        /// <summary>
        /// False whenever the gap parameter is absent, because Contains is checked first and
        /// &amp;&amp; stops before ReadBool runs.
        /// </summary>
        public bool AuscultationGap { get; private set; }
        /// <summary>
        /// Defaults to 0 when the Korotkoff volume parameter is absent; otherwise holds whatever
        /// integer the parameter stores, with no clamping.
        /// </summary>
        public int KorotkoffVolume { get; private set; }

        /// <summary>
        /// Reads each value once at call time, so later parameter changes do not update the
        /// returned object. The four preset names are read without a Contains check, while the two
        /// blood pressure settings are guarded so that a missing parameter yields false or 0
        /// instead of being read.
        /// </summary>
        internal static AuscultationSoundInfo FromParameters(ISimulatorParameters parameters)
        {
            return new AuscultationSoundInfo
            {
                HeartPresetName = parameters.ReadString(ParameterName.AuscultationHeartPresetName),
                LeftLungPresetName = parameters.ReadString(ParameterName.AuscultationLungLeftPresetName),
                RightLungPresetName = parameters.ReadString(ParameterName.AuscultationLungRightPresetName),
                BowelPresetName = parameters.ReadString(ParameterName.AuscultationBowelPresetName),
                AuscultationGap = parameters.Contains(ParameterName.BloodPressureAuscultationGap) &&
                                  parameters.ReadBool(ParameterName.BloodPressureAuscultationGap),
                KorotkoffVolume = parameters.Contains(ParameterName.BloodPressureKorotkoffVolume)
                                      ? parameters.ReadInt(ParameterName.BloodPressureKorotkoffVolume)
                                      : 0
            };
        }
    }

    /// <summary>
    /// Static table from each AuscultationLocation to the area it belongs to, the parameter
    /// recorded for its sound, the parameter recorded for its volume, and the scenario response
    /// value tied to it. The constructor is private and only the table calls it, so the table holds
    /// every instance that exists.
    /// </summary>
    internal class AuscultationLocationMetadata
    {
        /// <summary>
        /// The collection initializer calls Add, so a duplicate location key throws while the type
        /// is being initialized and every later use of the class fails with a
        /// TypeInitializationException. Whole-region locations have their own entries beside the
        /// single spots, and the whole-heart and whole-bowel entries share their volume parameter
        /// with AuscultationAreaMetadata, for example WholeHeart and the Heart area both use
        /// AuscultationHeartWholeVolumePercent. No location here maps to AuscultationLungLeftWhole
        /// or AuscultationLungRightWhole; those appear only in the area tables.
        /// </summary>
        private static readonly Dictionary<AuscultationLocation, AuscultationLocationMetadata> Map =
            new Dictionary<AuscultationLocation, AuscultationLocationMetadata>
            {
                {
                    AuscultationLocation.AorticHeart,
                    new AuscultationLocationMetadata(
                        AuscultationArea.Heart,
                        ParameterName.AuscultationHeartAortic,
                        ParameterName.AuscultationHeartAorticVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationAorticLocation)
                },
                {
                    AuscultationLocation.PulmonaryHeart,
                    new AuscultationLocationMetadata(
                        AuscultationArea.Heart,
                        ParameterName.AuscultationHeartPulmonary,
                        ParameterName.AuscultationHeartPulmonaryVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationPulmonaryLocation)
                },
                {
                    AuscultationLocation.TricuspidHeart,
                    new AuscultationLocationMetadata(
                        AuscultationArea.Heart,
                        ParameterName.AuscultationHeartTricuspid,
                        ParameterName.AuscultationHeartTricuspidVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationTricuspidLocation)
                },
                {
                    AuscultationLocation.MitralHeart,
                    new AuscultationLocationMetadata(
                        AuscultationArea.Heart,
                        ParameterName.AuscultationHeartMitral,
                        ParameterName.AuscultationHeartMitralVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationMitralLocation)
                },
                {
                    AuscultationLocation.WholeHeart,
                    new AuscultationLocationMetadata(
                        AuscultationArea.Heart,
                        ParameterName.AuscultationHeartWhole,
                        ParameterName.AuscultationHeartWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationWholeHeartLocation)
                },
                {
                    AuscultationLocation.BowelWhole,
                    new AuscultationLocationMetadata(
                        AuscultationArea.Bowel,
                        ParameterName.AuscultationBowelWhole,
                        ParameterName.AuscultationBowelWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationWholeBowelLocation)
                },
                {
                    AuscultationLocation.LeftUpperBowel,
                    new AuscultationLocationMetadata(
                        AuscultationArea.Bowel,
                        ParameterName.AuscultationBowelLeftUpper,
                        ParameterName.AuscultationBowelLeftUpperVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationLeftUpperBowelLocation)
                },
                {
                    AuscultationLocation.LeftLowerBowel,
                    new AuscultationLocationMetadata(
                        AuscultationArea.Bowel,
                        ParameterName.AuscultationBowelLeftLower,
                        ParameterName.AuscultationBowelLeftLowerVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationLeftLowerBowelLocation)
                },
                {
                    AuscultationLocation.RightUpperBowel,
                    new AuscultationLocationMetadata(
                        AuscultationArea.Bowel,
                        ParameterName.AuscultationBowelRightUpper,
                        ParameterName.AuscultationBowelRightUpperVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationRightUpperBowelLocation)
                },
                {
                    AuscultationLocation.RightLowerBowel,
                    new AuscultationLocationMetadata(
                        AuscultationArea.Bowel,
                        ParameterName.AuscultationBowelRightLower,
                        ParameterName.AuscultationBowelRightLowerVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationRightLowerBowelLocation)
                },
                {
                    AuscultationLocation.RightUpperLobeAnteriorLungs,
                    new AuscultationLocationMetadata(
                        AuscultationArea.RightLung,
                        ParameterName.AuscultationLungRightAnteriorUpper,
                        ParameterName.AuscultationLungRightAnteriorUpperVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationRightAnteriorUpperLocation)
                },
                {
                    AuscultationLocation.RightMiddleLobeAnteriorLungs,
                    new AuscultationLocationMetadata(
                        AuscultationArea.RightLung,
                        ParameterName.AuscultationLungRightAnteriorMiddle,
                        ParameterName.AuscultationLungRightAnteriorMiddleVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationRightAnteriorMiddleLocation)
                },
                {
                    AuscultationLocation.RightUpperLobePosteriorLungs,
                    new AuscultationLocationMetadata(
                        AuscultationArea.RightLung,
                        ParameterName.AuscultationLungRightPosteriorUpper,
                        ParameterName.AuscultationLungRightPosteriorUpperVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationRightPosteriorUpperLocation)
                },
                {
                    AuscultationLocation.RightLowerLobePosteriorLungs,
                    new AuscultationLocationMetadata(
                        AuscultationArea.RightLung,
                        ParameterName.AuscultationLungRightPosteriorLower,
                        ParameterName.AuscultationLungRightPosteriorLowerVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationRightPosteriorLowerLocation)
                },
                {
                    AuscultationLocation.RightLowerLobeAnteriorLungs,
                    new AuscultationLocationMetadata(
                        AuscultationArea.RightLung,
                        ParameterName.AuscultationLungRightAnteriorLower,
                        ParameterName.AuscultationLungRightAnteriorLowerVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationRightAnteriorLowerLocation)
                },
                {
                    AuscultationLocation.RightAnteriorLung,
                    new AuscultationLocationMetadata(
                        AuscultationArea.RightLung,
                        ParameterName.AuscultationLungRightAnteriorWhole,
                        ParameterName.AuscultationLungRightAnteriorWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationRightAnteriorWholeLocation)
                },
                {
                    AuscultationLocation.RightPosteriorLung,
                    new AuscultationLocationMetadata(
                        AuscultationArea.RightLung,
                        ParameterName.AuscultationLungRightPosteriorWhole,
                        ParameterName.AuscultationLungRightPosteriorWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationRightPosteriorWholeLocation)
                },
                {
                    AuscultationLocation.LeftUpperLobeAnteriorLungs,
                    new AuscultationLocationMetadata(
                        AuscultationArea.LeftLung,
                        ParameterName.AuscultationLungLeftAnteriorUpper,
                        ParameterName.AuscultationLungLeftAnteriorUpperVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationLeftAnteriorUpperLocation)
                },
                {
                    AuscultationLocation.LeftUpperLobePosteriorLungs,
                    new AuscultationLocationMetadata(
                        AuscultationArea.LeftLung,
                        ParameterName.AuscultationLungLeftPosteriorUpper,
                        ParameterName.AuscultationLungLeftPosteriorUpperVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationLeftPosteriorUpperLocation)
                },
                {
                    AuscultationLocation.LeftLowerLobePosteriorLungs,
                    new AuscultationLocationMetadata(
                        AuscultationArea.LeftLung,
                        ParameterName.AuscultationLungLeftPosteriorLower,
                        ParameterName.AuscultationLungLeftPosteriorLowerVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationLeftPosteriorLowerLocation)
                },
                {
                    AuscultationLocation.LeftLowerLobeAnteriorLungs,
                    new AuscultationLocationMetadata(
                        AuscultationArea.LeftLung,
                        ParameterName.AuscultationLungLeftAnteriorLower,
                        ParameterName.AuscultationLungLeftAnteriorLowerVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationLeftAnteriorLowerLocation)
                },
                {
                    AuscultationLocation.LeftAnteriorLung,
                    new AuscultationLocationMetadata(
                        AuscultationArea.LeftLung,
                        ParameterName.AuscultationLungLeftAnteriorWhole,
                        ParameterName.AuscultationLungLeftAnteriorWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationLeftAnteriorWholeLocation)
                },
                {
                    AuscultationLocation.LeftPosteriorLung,
                    new AuscultationLocationMetadata(
                        AuscultationArea.LeftLung,
                        ParameterName.AuscultationLungLeftPosteriorWhole,
                        ParameterName.AuscultationLungLeftPosteriorWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationLeftPosteriorWholeLocation)
                }
            };

        /// <summary>
        /// Returns the shared table entry, so every caller gets the same instance for the same
        /// location. Any location without an entry, including an unnamed integer cast to the enum,
        /// throws ArgumentOutOfRangeException carrying the offending value instead of returning
        /// null.
        /// </summary>
        internal static AuscultationLocationMetadata For(AuscultationLocation sound)
        {
            AuscultationLocationMetadata musmd;
            if (Map.TryGetValue(sound, out musmd))
                return musmd;

            throw new System.ArgumentOutOfRangeException("sound", sound, "No metadata defined for this value.");
        }

        /// <summary>
        /// Only the static table calls this; the four values are stored as given and cannot change
        /// afterwards because the properties are get-only.
        /// </summary>
        private AuscultationLocationMetadata(AuscultationArea area, ParameterName parameter, ParameterName volume,
                                             Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum response)
        {
            Area = area;
            Parameter = parameter;
            VolumeParameter = volume;
            ResponseEnumValue = response;
        }

        /// <summary>
        /// Uses the same AuscultationArea type that keys AuscultationAreaMetadata's tables, so a
        /// location's area can be passed straight to AuscultationAreaMetadata.For.
        /// </summary>
        public AuscultationArea Area { get; }

        /// <summary>
        /// Parameter and VolumeParameter are the two simulator parameters recorded for the
        /// location; in every table entry the volume one is the matching name ending in
        /// VolumePercent.
        /// </summary>
        public ParameterName Parameter { get; }
        public ParameterName VolumeParameter { get; }

        /// <summary>
        /// Scenario response value tied to this location; unlike AuscultationAreaMetadata, a
        /// location carries exactly one such value.
        /// </summary>
        public Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum ResponseEnumValue { get; }
    }

    /// <summary>
    /// Resolves which parameters control a whole auscultation area on a particular manikin. Each
    /// candidate entry lists the manikin features it needs, and For walks three tables in a fixed
    /// order, returning the first entry whose features are all supported.
    /// </summary>
    internal class AuscultationAreaMetadata
    {
        /// <summary>
        /// Preset entries: the area is driven by its preset-name parameter and needs the single
        /// area preset feature, for example Heart needs AuscultationHeartLocationPreset.
        /// </summary>
        private static readonly Dictionary<AuscultationArea, AuscultationAreaMetadata> PresetMap =
            new Dictionary<AuscultationArea, AuscultationAreaMetadata>
            {
                {
                    AuscultationArea.Bowel,
                    new AuscultationAreaMetadata(
                        ParameterName.AuscultationBowelPresetName,
                        ParameterName.AuscultationBowelWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationBowelLocationPreset)
                },
                {
                    AuscultationArea.Heart,
                    new AuscultationAreaMetadata(
                        ParameterName.AuscultationHeartPresetName,
                        ParameterName.AuscultationHeartWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationHeartLocationPreset)
                },
                {
                    AuscultationArea.LeftLung,
                    new AuscultationAreaMetadata(
                        ParameterName.AuscultationLungLeftPresetName,
                        ParameterName.AuscultationLungLeftWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationLeftLungLocationPreset)
                },
                {
                    AuscultationArea.RightLung,
                    new AuscultationAreaMetadata(
                        ParameterName.AuscultationLungRightPresetName,
                        ParameterName.AuscultationLungRightWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationRightLungLocationPreset)
                }
            };

        /// <summary>
        /// Fallback entries that drive the area through its whole-area parameter and need only the
        /// whole-area location feature. For each area the volume parameter is the same as in
        /// PresetMap, so only PresetParameter and the required feature differ between the two
        /// tables.
        /// </summary>
        private static readonly Dictionary<AuscultationArea, AuscultationAreaMetadata> WholeAreaMap =
            new Dictionary<AuscultationArea, AuscultationAreaMetadata>
            {
                {
                    AuscultationArea.Bowel,
                    new AuscultationAreaMetadata(
                        ParameterName.AuscultationBowelWhole,
                        ParameterName.AuscultationBowelWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationWholeBowelLocation)
                },
                {
                    AuscultationArea.Heart,
                    new AuscultationAreaMetadata(
                        ParameterName.AuscultationHeartWhole,
                        ParameterName.AuscultationHeartWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationWholeHeartLocation)
                },
                {
                    AuscultationArea.LeftLung,
                    new AuscultationAreaMetadata(
                        ParameterName.AuscultationLungLeftWhole,
                        ParameterName.AuscultationLungLeftWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationWholeLeftLungLocation)
                },
                {
                    AuscultationArea.RightLung,
                    new AuscultationAreaMetadata(
                        ParameterName.AuscultationLungRightWhole,
                        ParameterName.AuscultationLungRightWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationWholeRightLungLocation)
                }
            };

        /// <summary>
        /// Only the two lungs have entries here, so Heart and Bowel start at PresetMap. Each lung
        /// entry needs both the anterior-whole and the posterior-whole feature, and carries the
        /// same parameters as that lung's WholeAreaMap entry, differing only in the features it
        /// requires.
        /// </summary>
        private static readonly Dictionary<AuscultationArea, AuscultationAreaMetadata> SpecialSubGroupingsMap =
            new Dictionary<AuscultationArea, AuscultationAreaMetadata>
            {
                {
                    AuscultationArea.LeftLung,
                    new AuscultationAreaMetadata(
                        ParameterName.AuscultationLungLeftWhole,
                        ParameterName.AuscultationLungLeftWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationLeftAnteriorWholeLocation,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationLeftPosteriorWholeLocation)
                },
                {
                    AuscultationArea.RightLung,
                    new AuscultationAreaMetadata(
                        ParameterName.AuscultationLungRightWhole,
                        ParameterName.AuscultationLungRightWholeVolumePercent,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationRightAnteriorWholeLocation,
                        Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum.AuscultationRightPosteriorWholeLocation)
                }
            };

        /// <summary>
        /// Search order for For: SpecialSubGroupingsMap, then PresetMap, then WholeAreaMap. The
        /// list reads the three fields above, so it must stay declared after them; static
        /// initializers run in text order, and a list placed earlier would hold nulls.
        /// </summary>
        private static readonly List<Dictionary<AuscultationArea, AuscultationAreaMetadata>> Maps =
            new List<Dictionary<AuscultationArea, AuscultationAreaMetadata>>
            {
                SpecialSubGroupingsMap,
                PresetMap,
                WholeAreaMap
            };

        /// <summary>
        /// Trace for LeftLung: if the manikin supports both AuscultationLeftAnteriorWholeLocation
        /// and AuscultationLeftPosteriorWholeLocation, the SpecialSubGroupingsMap entry is
        /// returned; if it lacks either, PresetMap is tried with
        /// AuscultationLeftLungLocationPreset; failing that, WholeAreaMap is tried with
        /// AuscultationWholeLeftLungLocation; and if none is supported the method throws.
        /// </summary>
        internal static AuscultationAreaMetadata For(AuscultationArea area, ManikinNameEnum manikin)
        {
            // ManikinCapabilitiesModel.get() is called on every call, and each feature check is
            // passed the manikin argument, so the same area can resolve to different entries for
            // different manikins.
            var capabilities = ManikinCapabilitiesModel.get();
            foreach (var map in Maps)
            {
                AuscultationAreaMetadata metadata;
                // Both conditions must hold: a missing key moves on to the next table, and All
                // stops at the first feature the manikin does not support.
                if (map.TryGetValue(area, out metadata)
                    && metadata.PresetEnumValues.All(
                           enumValue => capabilities.HasFeature(enumValue, manikin)))
                {
                    return metadata;
                }
            }

            // Reached when the area has no entry in any table or none of its entries' features are
            // supported, which includes any area value outside the four mapped ones.
            throw new System.ArgumentOutOfRangeException($"Unable to find a setting for area {area}");
        }

        /// <summary>
        /// params lets the lung entries in SpecialSubGroupingsMap pass two features while the other
        /// entries pass one. Passing none would give an empty array, and All over an empty array is
        /// true, so such an entry would match on every manikin.
        /// </summary>
        private AuscultationAreaMetadata(ParameterName presetParameter, ParameterName volumeParameter,
                                         params Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum[] presetEnums)
        {
            PresetParameter = presetParameter;
            VolumeParameter = volumeParameter;
            PresetEnumValues = presetEnums;
        }

        /// <summary>
        /// Parameter that drives the area's sound in the chosen entry: the preset-name parameter
        /// when PresetMap matched, or the whole-area parameter when either of the other two tables
        /// matched.
        /// </summary>
        public ParameterName PresetParameter { get; }
        /// <summary>
        /// Always the area's whole-area volume parameter; as the tables are built, it does not
        /// depend on which table matched.
        /// </summary>
        public ParameterName VolumeParameter { get; }

        /// <summary>
        /// Features the manikin must all support for For to choose this entry: one for preset and
        /// whole-area entries, two for the lung entries in SpecialSubGroupingsMap.
        /// </summary>
        public Zalrevel.ScenarioFileLib.Enumerations.AllResponsesEnum[] PresetEnumValues { get; }
    }
}
