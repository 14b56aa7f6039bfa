/*
 * Gives a fixed set of typed names, each wrapping one literal text that ToString returns
 * unchanged, so callers pass a ParameterName instead of a bare string. The constructor is private,
 * so the public static readonly fields below are the only instances that can exist. Each field
 * makes its own object, and the class keeps default reference equality, so two values are equal
 * only when they are the same field. The runtime builds all fields once, in declaration order, the
 * first time the type is used. No initializer reads another field, so reordering them changes
 * nothing.
 */
using System;

namespace SimulatorApi
{
    /// <summary>
    /// Sealed with a private constructor, so no subclass or outside caller can add a value. The set
    /// is exactly the fields declared here. To support a new name, add a field in this class with
    /// its text.
    /// </summary>
    public sealed class ParameterName
    {
        /// <summary>
        /// Holds the text given at construction and returned by ToString. It is readonly and set
        /// once, so an instance never changes. Every constructor call in this class passes a
        /// non-empty literal, so the value is never null or empty.
        /// </summary>
        private readonly string _name;

        /// <summary>
        /// Only the field initializers below call this, each with a literal. Each call makes a new
        /// object. Because Equals is not overridden, two fields given the same text would still be
        /// different, unequal references.
        /// </summary>
        private ParameterName(string name) => _name = name;

        /// <summary>
        /// The only way to read the text, since the class has no implicit conversion to string.
        /// String interpolation calls this too: $"{ParameterName.RespRate}" gives "respRate". The
        /// field name never appears in the result, only the literal passed at construction.
        /// </summary>
        public override string ToString() => _name;

        /// <summary>
        /// The field name and its text are independent: StartedSimulation yields "Started
        /// Simulation", with a space and capitals. These first names use a spaced-phrase form.
        /// Others use camelCase, underscore-prefixed or dotted-path forms. Callers always receive
        /// the text exactly as written here.
        /// </summary>
        public static readonly ParameterName StartedSimulation = new ParameterName("Started Simulation");
        public static readonly ParameterName PauseSimulation = new ParameterName("Pause Simulation");
        public static readonly ParameterName EnableAutomaticMode = new ParameterName("Enable automatic mode");

        /// <summary>
        /// CamelCase texts start lowercase even though the fields are PascalCase, so LightInEyes
        /// yields "lightInEyes". Any edit to casing or spelling in a literal changes what every
        /// caller receives.
        /// </summary>
        public static readonly ParameterName LightInEyes = new ParameterName("lightInEyes");
        public static readonly ParameterName BlinkingFrequenzy = new ParameterName("blinkingFrequenzy");
        /// <summary>
        /// The override name is the base text "blinkingFrequenzy" with "override" put in front and
        /// the first letter raised: "overrideBlinkingFrequenzy". The two are separate values. The
        /// same base-and-override pairing recurs with RespRate and OverrideRespRate.
        /// </summary>
        public static readonly ParameterName OverrideBlinkingFrequenzy = new ParameterName("overrideBlinkingFrequenzy");
        public static readonly ParameterName EyesShutdown = new ParameterName("eyesShutdown");
        /// <summary>
        /// Texts with the "SAPS_" prefix keep their underscores, while the field names drop them.
        /// SAPSResetEyesCommand yields "SAPS_resetEyes_Command".
        /// </summary>
        public static readonly ParameterName SAPSResetEyesCommand = new ParameterName("SAPS_resetEyes_Command");
        public static readonly ParameterName SAPSLinkedPupils = new ParameterName("SAPS_linkedPupils");
        /// <summary>
        /// Dotted-path texts have a shared leading segment, then a group such as "Response", a
        /// subgroup such as "Eyes", and a leaf. Field names keep only the leaf, or subgroup plus
        /// leaf, so the shared prefix appears in the text alone.
        /// </summary>
        public static readonly ParameterName LightSensitivity = new ParameterName("Zalrevel.Response.Eyes.LightSensitivity");
        public static readonly ParameterName EyelidStatus = new ParameterName("Zalrevel.Response.Eyes.EyelidStatus");

        /// <summary>
        /// Left and right entries differ only in the side word, and the trailing "Doc" sits in both
        /// text and field name. The pairs at 29–30 and 33–34 follow the same left/right pattern.
        /// </summary>
        public static readonly ParameterName CurrentPupilSizeLeftDoc = new ParameterName("currentPupilSizeLeftDoc");
        public static readonly ParameterName CurrentPupilSizeRightDoc = new ParameterName("currentPupilSizeRightDoc");
        public static readonly ParameterName OpenEyesLeft = new ParameterName("openEyesLeft");
        public static readonly ParameterName OpenEyesRight = new ParameterName("openEyesRight");
        public static readonly ParameterName SAPSBlinkEyeCommand = new ParameterName("SAPS_blinkEye_Command");
        /// <summary>
        /// The local variant's text is the previous entry's text with "_Local" appended:
        /// "SAPS_blinkEye_Command" becomes "SAPS_blinkEye_Command_Local". They are distinct values,
        /// not aliases.
        /// </summary>
        public static readonly ParameterName SAPSBlinkEyeCommandLocal = new ParameterName("SAPS_blinkEye_Command_Local");
        public static readonly ParameterName DocOverridePupilSizeLeft = new ParameterName("docOverridePupilSizeLeft");
        public static readonly ParameterName DocOverridePupilSizeRight = new ParameterName("docOverridePupilSizeRight");

        /// <summary>
        /// These two are camelCase texts outside the dotted scheme. ResetOpenEyes is distinct from
        /// ResetAll and ResetBloodVolume further down.
        /// </summary>
        public static readonly ParameterName ResetOpenEyes = new ParameterName("resetOpenEyes");
        public static readonly ParameterName HalfWayOpen = new ParameterName("halfWayOpen");

        /// <summary>
        /// "reducedPapillaeSpeedMode" starts lowercase, but the two per-eye texts that follow start
        /// with a capital ("NoPupilResponseLeftEye"). Casing varies from entry to entry, so copy
        /// texts exactly rather than deriving them from the field name.
        /// </summary>
        public static readonly ParameterName ReducedPapillaeSpeedMode = new ParameterName("reducedPapillaeSpeedMode");
        public static readonly ParameterName NoPupilResponseLeftEye = new ParameterName("NoPupilResponseLeftEye");
        public static readonly ParameterName NoPupilResponseRightEye = new ParameterName("NoPupilResponseRightEye");

        /// <summary>
        /// Each text here is "VOCAL " followed by a spaced phrase, and the field name is a
        /// shortened form of that phrase. VocalPlay yields "VOCAL Vocalsound with path that is
        /// playing", and VocalRepeat yields "VOCAL NrRepeat vocal sounds".
        /// </summary>
        public static readonly ParameterName VocalPlay = new ParameterName("VOCAL Vocalsound with path that is playing");
        public static readonly ParameterName VocalRepeat = new ParameterName("VOCAL NrRepeat vocal sounds");
        public static readonly ParameterName VocalRepeatInterval = new ParameterName("VOCAL Repeat interval");
        public static readonly ParameterName VocalVolumePercent = new ParameterName("VOCAL Volume percent");
        public static readonly ParameterName VocalStop = new ParameterName("VOCAL Stop all vocal sounds");
        public static readonly ParameterName VocalPause = new ParameterName("VOCAL Pause or Resume vocal sounds");
        public static readonly ParameterName VocalPlayerStatus = new ParameterName("VOCAL Vocalsound player status");

        /// <summary>
        /// Three "SAPS_" texts share the "Auscultation" stem. "SAPS_AuscultationMute" and
        /// "SAPS_AuscultationMuteTime" differ only by the "Time" suffix, so a prefix match on the
        /// shorter text would also match the longer one.
        /// </summary>
        public static readonly ParameterName SAPSInitiateAuscultationMute = new ParameterName("SAPS_InitiateAuscultationMute");
        public static readonly ParameterName SAPSAuscultationMute = new ParameterName("SAPS_AuscultationMute");
        public static readonly ParameterName SAPSAuscultationMuteTime = new ParameterName("SAPS_AuscultationMuteTime");

        /// <summary>
        /// One preset-name text per area, each ending in ".PresetName" under the "Auscultation"
        /// subgroup. The two entries after them switch to a "BloodPressure" subgroup within the
        /// same dotted scheme.
        /// </summary>
        public static readonly ParameterName AuscultationHeartPresetName = new ParameterName("Zalrevel.Response.Auscultation.Heart.PresetName");
        public static readonly ParameterName AuscultationLungLeftPresetName = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.PresetName");
        public static readonly ParameterName AuscultationLungRightPresetName = new ParameterName("Zalrevel.Response.Auscultation.LungRight.PresetName");
        public static readonly ParameterName AuscultationBowelPresetName = new ParameterName("Zalrevel.Response.Auscultation.Bowel.PresetName");
        public static readonly ParameterName BloodPressureAuscultationGap = new ParameterName("Zalrevel.Response.BloodPressure.AuscultationGap");
        public static readonly ParameterName BloodPressureKorotkoffVolume = new ParameterName("Zalrevel.Response.BloodPressure.KorotkoffVolume");

        /// <summary>
        /// Whole and volume names pair up by suffix. The volume text is the whole text with
        /// "Volume_Percent" joined straight onto the leaf, so "...Heart.Whole" becomes
        /// "...Heart.WholeVolume_Percent". The field name appends "VolumePercent" without the
        /// underscore. Anterior and posterior variants follow the same rule.
        /// </summary>
        public static readonly ParameterName AuscultationHeartWhole = new ParameterName("Zalrevel.Response.Auscultation.Heart.Whole");
        public static readonly ParameterName AuscultationLungLeftWhole = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.Whole");
        public static readonly ParameterName AuscultationLungLeftAnteriorWhole = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.AnteriorWhole");
        public static readonly ParameterName AuscultationLungLeftPosteriorWhole = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.PosteriorWhole");
        public static readonly ParameterName AuscultationLungRightWhole = new ParameterName("Zalrevel.Response.Auscultation.LungRight.Whole");
        public static readonly ParameterName AuscultationLungRightAnteriorWhole = new ParameterName("Zalrevel.Response.Auscultation.LungRight.AnteriorWhole");
        public static readonly ParameterName AuscultationLungRightPosteriorWhole = new ParameterName("Zalrevel.Response.Auscultation.LungRight.PosteriorWhole");
        public static readonly ParameterName AuscultationBowelWhole = new ParameterName("Zalrevel.Response.Auscultation.Bowel.Whole");
        /// <summary>
        /// The "_Percent" suffix is kept only in the text. Field names end in "Percent" with no
        /// underscore, so a text cannot be rebuilt by inserting underscores into a field name.
        /// </summary>
        public static readonly ParameterName AuscultationHeartWholeVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.Heart.WholeVolume_Percent");
        public static readonly ParameterName AuscultationLungLeftWholeVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.WholeVolume_Percent");
        public static readonly ParameterName AuscultationLungLeftAnteriorWholeVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.AnteriorWholeVolume_Percent");
        public static readonly ParameterName AuscultationLungLeftPosteriorWholeVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.PosteriorWholeVolume_Percent");
        public static readonly ParameterName AuscultationLungRightWholeVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungRight.WholeVolume_Percent");
        public static readonly ParameterName AuscultationLungRightAnteriorWholeVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungRight.AnteriorWholeVolume_Percent");
        public static readonly ParameterName AuscultationLungRightPosteriorWholeVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungRight.PosteriorWholeVolume_Percent");
        public static readonly ParameterName AuscultationBowelWholeVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.Bowel.WholeVolume_Percent");
        /// <summary>
        /// Listed among the auscultation entries, but its path uses the "Pregnant" subgroup, not
        /// "Auscultation". Group texts by their path segments, not by their position in this list.
        /// </summary>
        public static readonly ParameterName PregnantSoundDuringContractions = new ParameterName("Zalrevel.Response.Pregnant.SoundDuringContractions");


        /// <summary>
        /// Each heart site is immediately followed by its volume partner, formed by appending
        /// "Volume_Percent" to the site leaf: "...Heart.Aortic" becomes
        /// "...Heart.AorticVolume_Percent". Pulmonary, Tricuspid and Mitral repeat the pattern.
        /// </summary>
        public static readonly ParameterName AuscultationHeartAortic = new ParameterName("Zalrevel.Response.Auscultation.Heart.Aortic");
        public static readonly ParameterName AuscultationHeartAorticVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.Heart.AorticVolume_Percent");
        public static readonly ParameterName AuscultationHeartPulmonary = new ParameterName("Zalrevel.Response.Auscultation.Heart.Pulmonary");
        public static readonly ParameterName AuscultationHeartPulmonaryVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.Heart.PulmonaryVolume_Percent");
        public static readonly ParameterName AuscultationHeartTricuspid = new ParameterName("Zalrevel.Response.Auscultation.Heart.Tricuspid");
        public static readonly ParameterName AuscultationHeartTricuspidVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.Heart.TricuspidVolume_Percent");
        public static readonly ParameterName AuscultationHeartMitral = new ParameterName("Zalrevel.Response.Auscultation.Heart.Mitral");
        public static readonly ParameterName AuscultationHeartMitralVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.Heart.MitralVolume_Percent");

        /// <summary>
        /// Lung regions are listed as site then volume, but the order mixes sides and positions:
        /// right anterior upper, right anterior middle, left anterior upper, and so on. Find a
        /// region by its text rather than by its neighbours. Every text is "LungLeft." or
        /// "LungRight." plus an Anterior/Posterior and Upper/Middle/Lower leaf.
        /// </summary>
        public static readonly ParameterName AuscultationLungRightAnteriorUpper = new ParameterName("Zalrevel.Response.Auscultation.LungRight.AnteriorUpper");
        public static readonly ParameterName AuscultationLungRightAnteriorUpperVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungRight.AnteriorUpperVolume_Percent");
        public static readonly ParameterName AuscultationLungRightAnteriorMiddle = new ParameterName("Zalrevel.Response.Auscultation.LungRight.AnteriorMiddle");
        public static readonly ParameterName AuscultationLungRightAnteriorMiddleVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungRight.AnteriorMiddleVolume_Percent");
        public static readonly ParameterName AuscultationLungLeftAnteriorUpper = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.AnteriorUpper");
        public static readonly ParameterName AuscultationLungLeftAnteriorUpperVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.AnteriorUpperVolume_Percent");
        public static readonly ParameterName AuscultationLungRightPosteriorUpper = new ParameterName("Zalrevel.Response.Auscultation.LungRight.PosteriorUpper");
        public static readonly ParameterName AuscultationLungRightPosteriorUpperVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungRight.PosteriorUpperVolume_Percent");
        public static readonly ParameterName AuscultationLungRightPosteriorLower = new ParameterName("Zalrevel.Response.Auscultation.LungRight.PosteriorLower");
        public static readonly ParameterName AuscultationLungRightPosteriorLowerVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungRight.PosteriorLowerVolume_Percent");
        public static readonly ParameterName AuscultationLungLeftPosteriorUpper = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.PosteriorUpper");
        public static readonly ParameterName AuscultationLungLeftPosteriorUpperVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.PosteriorUpperVolume_Percent");
        public static readonly ParameterName AuscultationLungLeftPosteriorLower = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.PosteriorLower");
        public static readonly ParameterName AuscultationLungLeftPosteriorLowerVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.PosteriorLowerVolume_Percent");
        /// <summary>
        /// The anterior-lower pair for each side comes after the posterior entries, away from the
        /// other anterior ones. Its volume text follows the same "Volume_Percent" rule as every
        /// other lung site.
        /// </summary>
        public static readonly ParameterName AuscultationLungRightAnteriorLower = new ParameterName("Zalrevel.Response.Auscultation.LungRight.AnteriorLower");
        public static readonly ParameterName AuscultationLungRightAnteriorLowerVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungRight.AnteriorLowerVolume_Percent");
        public static readonly ParameterName AuscultationLungLeftAnteriorLower = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.AnteriorLower");
        public static readonly ParameterName AuscultationLungLeftAnteriorLowerVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.LungLeft.AnteriorLowerVolume_Percent");

        /// <summary>
        /// Bowel quadrants use leaves LeftUpper, LeftLower, RightUpper and RightLower, each
        /// followed by its "Volume_Percent" partner. Here the side comes first in the leaf, while
        /// the lung leaves are placed under a LungLeft/LungRight segment.
        /// </summary>
        public static readonly ParameterName AuscultationBowelLeftUpper = new ParameterName("Zalrevel.Response.Auscultation.Bowel.LeftUpper");
        public static readonly ParameterName AuscultationBowelLeftUpperVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.Bowel.LeftUpperVolume_Percent");
        public static readonly ParameterName AuscultationBowelLeftLower = new ParameterName("Zalrevel.Response.Auscultation.Bowel.LeftLower");
        public static readonly ParameterName AuscultationBowelLeftLowerVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.Bowel.LeftLowerVolume_Percent");
        public static readonly ParameterName AuscultationBowelRightUpper = new ParameterName("Zalrevel.Response.Auscultation.Bowel.RightUpper");
        public static readonly ParameterName AuscultationBowelRightUpperVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.Bowel.RightUpperVolume_Percent");
        public static readonly ParameterName AuscultationBowelRightLower = new ParameterName("Zalrevel.Response.Auscultation.Bowel.RightLower");
        public static readonly ParameterName AuscultationBowelRightLowerVolumePercent = new ParameterName("Zalrevel.Response.Auscultation.Bowel.RightLowerVolume_Percent");

        /// <summary>
        /// These two texts differ only in the final digit ("Phase1" and "Phase2") under the
        /// "Airway.OpenBreaths" subgroup. The camelCase entry after them keeps "Bool" inside its
        /// text: "lungRecruitmentBool".
        /// </summary>
        public static readonly ParameterName AirwayOpenBreathsMinNrOKVentsPhase1 = new ParameterName("Zalrevel.Response.Airway.OpenBreaths.MinNrOKVentsPhase1");
        public static readonly ParameterName AirwayOpenBreathsMinNrOKVentsPhase2 = new ParameterName("Zalrevel.Response.Airway.OpenBreaths.MinNrOKVentsPhase2");
        public static readonly ParameterName LungRecruitmentBool = new ParameterName("lungRecruitmentBool");

        /// <summary>
        /// Airway texts use "_Percent" where the field ends in "Percent". The two pneumothorax
        /// texts end in "Ver2", and that suffix is part of the name callers receive. These are
        /// separate values from the spaced tension-pneumothorax phrases under Management.
        /// </summary>
        public static readonly ParameterName AirwayLungCompliancePercent = new ParameterName("Zalrevel.Response.Airway.LungCompliance_Percent");
        public static readonly ParameterName AirwayLungResistanceLeftPercent = new ParameterName("Zalrevel.Response.Airway.LungResistanceLeft_Percent");
        public static readonly ParameterName AirwayLungResistanceRightPercent = new ParameterName("Zalrevel.Response.Airway.LungResistanceRight_Percent");
        public static readonly ParameterName AirwayPneumothoraxLeftVer2 = new ParameterName("Zalrevel.Response.Airway.PneumothoraxLeftVer2");
        public static readonly ParameterName AirwayPneumothoraxRightVer2 = new ParameterName("Zalrevel.Response.Airway.PneumothoraxRightVer2");
        public static readonly ParameterName AirwayLaryngospasmPercent = new ParameterName("Zalrevel.Response.Airway.Laryngospasm_Percent");
        public static readonly ParameterName AirwayPharyngealObstruction = new ParameterName("Zalrevel.Response.Airway.PharyngealObstruction");
        public static readonly ParameterName AirwayTongueEdemaPercent = new ParameterName("Zalrevel.Response.Airway.TongueEdema_Percent");

        /// <summary>
        /// Four more entries in the "Airway" subgroup. FBAO is kept as written in both the field
        /// and the text ("Airway.FBAO").
        /// </summary>
        public static readonly ParameterName AirwayTracheostomaOpeningPercent = new ParameterName("Zalrevel.Response.Airway.TracheostomaOpening_Percent");
        public static readonly ParameterName AirwayDecreasedCervicalMotion = new ParameterName("Zalrevel.Response.Airway.DecreasedCervicalMotion");
        public static readonly ParameterName AirwayTrismus = new ParameterName("Zalrevel.Response.Airway.Trismus");
        public static readonly ParameterName AirwayFBAO = new ParameterName("Zalrevel.Response.Airway.FBAO");

        /// <summary>
        /// The two stomach entries use different forms. "airwayStomachDecompression" is camelCase,
        /// and "Stomach inflation/main" is a spaced phrase whose slash is an ordinary character of
        /// the text; this class gives it no meaning as a separator.
        /// </summary>
        public static readonly ParameterName AirwayStomachDecompression = new ParameterName("airwayStomachDecompression");
        public static readonly ParameterName StomachInflationMain = new ParameterName("Stomach inflation/main");

        /// <summary>
        /// Mixed forms sit side by side: camelCase "intubationMistakeBool" next to the dotted
        /// "Respiration.CO2Exhalation". Neighbouring entries are not guaranteed to share a naming
        /// scheme.
        /// </summary>
        public static readonly ParameterName IntubationMistakeBool = new ParameterName("intubationMistakeBool");
        public static readonly ParameterName RespirationCO2Exhalation = new ParameterName("Zalrevel.Response.Respiration.CO2Exhalation");
        public static readonly ParameterName AirwayObstructionUpper = new ParameterName("airwayObstructionUpper");
        public static readonly ParameterName AirwayResistance = new ParameterName("airwayResistance");
        public static readonly ParameterName BreathingDirection = new ParameterName("breathingDirection");
        public static readonly ParameterName RespRate = new ParameterName("respRate");
        public static readonly ParameterName OverrideRespRate = new ParameterName("overrideRespRate");
        /// <summary>
        /// Left and right spontaneous-volume texts differ only in "Left"/"Right". The texts use
        /// underscores between every word, and the field names drop them. The "Vlung" pair that
        /// follows starts with a capital V in both text and field.
        /// </summary>
        public static readonly ParameterName SAPSSpontaneousBreathVolumeLeftLung = new ParameterName("SAPS_Spontaneous_Breath_Volume_Left_Lung");
        public static readonly ParameterName SAPSSpontaneousBreathVolumeRightLung = new ParameterName("SAPS_Spontaneous_Breath_Volume_Right_Lung");
        public static readonly ParameterName VlungLeft = new ParameterName("VlungLeft");
        public static readonly ParameterName VlungRight = new ParameterName("VlungRight");

        /// <summary>
        /// The three limit texts share the "airwayObstruction" stem and differ in the middle word:
        /// No, Severe and Maximal. "airwayObstructionUpper" at 141 shares the same stem, so a
        /// prefix match on the stem would also catch that entry.
        /// </summary>
        public static readonly ParameterName BagMaskVentilationDirection = new ParameterName("bagMaskVentilationDirection");
        public static readonly ParameterName AirwayObstructionNoLimit = new ParameterName("airwayObstructionNoLimit");
        public static readonly ParameterName AirwayObstructionSevereLimit = new ParameterName("airwayObstructionSevereLimit");
        public static readonly ParameterName AirwayObstructionMaximalLimit = new ParameterName("airwayObstructionMaximalLimit");

        //Management
        public static readonly ParameterName CantVentilate = new ParameterName("Can't ventilate, Can't intubate");
        /// <summary>
        /// Its text, "Can ventilate, Can't intubate", differs from the previous entry's text only
        /// in the first word ("Can" versus "Can't"). Each field name reflects one clause, so check
        /// the literal before choosing between the two. The texts include apostrophes and a comma.
        /// </summary>
        public static readonly ParameterName CantIntubate = new ParameterName("Can ventilate, Can't intubate");
        /// <summary>
        /// Spaced, capitalised phrases that differ only in the first word or words ("Bilateral",
        /// "Left sided", "Right sided"). They are distinct from the dotted
        /// "AirwayPneumothorax...Ver2" names above.
        /// </summary>
        public static readonly ParameterName BilateralTensionPneumothorax = new ParameterName("Bilateral tension pneumothorax");
        public static readonly ParameterName LeftSidedTensionPneumothorax = new ParameterName("Left sided tension pneumothorax");
        public static readonly ParameterName RightSidedTensionPneumothorax = new ParameterName("Right sided tension pneumothorax");

        //Other
        public static readonly ParameterName ScenarioStarted = new ParameterName("Scenario Started");
        /// <summary>
        /// "Reset All" is a spaced phrase and has nothing in common with the camelCase reset texts
        /// "resetOpenEyes" and "resetBloodVolume". Each is a separate value.
        /// </summary>
        public static readonly ParameterName ResetAll = new ParameterName("Reset All");

        public static readonly ParameterName TongueFallback = new ParameterName("Zalrevel.Response.Airway.TongueFallback");
        /// <summary>
        /// A spaced phrase placed among dotted entries. The three stomach-distention texts after it
        /// share the "Airway.StomachDistention" subgroup with leaves Enabled, ReleaseAir and
        /// Inflate.
        /// </summary>
        public static readonly ParameterName SAPSPresetSelection = new ParameterName("SAPS preset selection");
        public static readonly ParameterName StomachDistentionEnabled = new ParameterName("Zalrevel.Response.Airway.StomachDistention.Enabled");
        public static readonly ParameterName StomachDistentionReleaseAir = new ParameterName("Zalrevel.Response.Airway.StomachDistention.ReleaseAir");
        public static readonly ParameterName StomachDistentionInflate = new ParameterName("Zalrevel.Response.Airway.StomachDistention.Inflate");

        /// <summary>
        /// Two "Respiration" leaves, then a spaced phrase, then an "Airway" leaf. The subgroup
        /// segment, not the field name, shows which dotted group a text belongs to.
        /// </summary>
        public static readonly ParameterName BreathingPattern = new ParameterName("Zalrevel.Response.Respiration.BreathingPattern");
        public static readonly ParameterName ChestRise = new ParameterName("Zalrevel.Response.Respiration.ChestRise");
        public static readonly ParameterName ExternalLungMode = new ParameterName("External lung mode");
        public static readonly ParameterName AirFlowBlocked = new ParameterName("Zalrevel.Response.Airway.AirFlowBlocked");

        /// <summary>
        /// One text per pulse site, formed as the "Pulses" subgroup plus the site name. Field names
        /// put "Pulse" before the site: PulseRightArm yields "...Pulses.RightArm".
        /// </summary>
        public static readonly ParameterName PulseCentral = new ParameterName("Zalrevel.Response.Pulses.Central");
        public static readonly ParameterName PulseRightLeg = new ParameterName("Zalrevel.Response.Pulses.RightLeg");
        public static readonly ParameterName PulseLeftLeg = new ParameterName("Zalrevel.Response.Pulses.LeftLeg");
        public static readonly ParameterName PulseRightFoot = new ParameterName("Zalrevel.Response.Pulses.RightFoot");
        public static readonly ParameterName PulseLeftFoot = new ParameterName("Zalrevel.Response.Pulses.LeftFoot");
        public static readonly ParameterName PulseRightArm = new ParameterName("Zalrevel.Response.Pulses.RightArm");
        public static readonly ParameterName PulseLeftArm = new ParameterName("Zalrevel.Response.Pulses.LeftArm");
        public static readonly ParameterName PulseRightHand = new ParameterName("Zalrevel.Response.Pulses.RightHand");
        public static readonly ParameterName PulseLeftHand = new ParameterName("Zalrevel.Response.Pulses.LeftHand");
        public static readonly ParameterName PulseFemoral = new ParameterName("Zalrevel.Response.Pulses.Femoral");
        public static readonly ParameterName PulseNeck = new ParameterName("Zalrevel.Response.Pulses.Neck");
        public static readonly ParameterName PulseUmbilical = new ParameterName("Zalrevel.Response.Pulses.Umbilical");

        /// <summary>
        /// Each limited name is its base site text with ".Limited" appended, which adds one more
        /// path level: "...Pulses.Central" becomes "...Pulses.Central.Limited". The field appends
        /// "Limited" to the base field name. A prefix match on a base text therefore also matches
        /// its limited partner.
        /// </summary>
        public static readonly ParameterName PulseCentralLimited = new ParameterName("Zalrevel.Response.Pulses.Central.Limited");
        public static readonly ParameterName PulseRightLegLimited = new ParameterName("Zalrevel.Response.Pulses.RightLeg.Limited");
        public static readonly ParameterName PulseLeftLegLimited = new ParameterName("Zalrevel.Response.Pulses.LeftLeg.Limited");
        public static readonly ParameterName PulseRightFootLimited = new ParameterName("Zalrevel.Response.Pulses.RightFoot.Limited");
        public static readonly ParameterName PulseLeftFootLimited = new ParameterName("Zalrevel.Response.Pulses.LeftFoot.Limited");
        public static readonly ParameterName PulseRightArmLimited = new ParameterName("Zalrevel.Response.Pulses.RightArm.Limited");
        public static readonly ParameterName PulseLeftArmLimited = new ParameterName("Zalrevel.Response.Pulses.LeftArm.Limited");
        public static readonly ParameterName PulseRightHandLimited = new ParameterName("Zalrevel.Response.Pulses.RightHand.Limited");
        public static readonly ParameterName PulseLeftHandLimited = new ParameterName("Zalrevel.Response.Pulses.LeftHand.Limited");
        public static readonly ParameterName PulseFemoralLimited = new ParameterName("Zalrevel.Response.Pulses.Femoral.Limited");
        public static readonly ParameterName PulseNeckLimited = new ParameterName("Zalrevel.Response.Pulses.Neck.Limited");
        public static readonly ParameterName PulseUmbilicalLimited = new ParameterName("Zalrevel.Response.Pulses.Umbilical.Limited");
        /// <summary>
        /// "Silence" is a leaf directly under "Pulses". For PulseRulesEnabled the text is
        /// "EnablePulseRules", with its words in a different order from the field name.
        /// </summary>
        public static readonly ParameterName PulseSilence = new ParameterName("Zalrevel.Response.Pulses.Silence");
        public static readonly ParameterName PulseRulesEnabled = new ParameterName("Zalrevel.Response.Pulses.EnablePulseRules");
        /// <summary>
        /// Refill times carry a "_Seconds" unit suffix in the text, and the fields end in
        /// "Seconds". Only the Sternum and LeftHand sites appear, plus an Enabled flag.
        /// </summary>
        public static readonly ParameterName CapillaryRefillTimeEnabled = new ParameterName("Zalrevel.Response.CapillaryRefillTime.Enabled");
        public static readonly ParameterName CapillaryRefillTimeSternumSeconds = new ParameterName("Zalrevel.Response.CapillaryRefillTime.Sternum_Seconds");
        public static readonly ParameterName CapillaryRefillTimeLeftHandSeconds = new ParameterName("Zalrevel.Response.CapillaryRefillTime.LeftHand_Seconds");

        /// <summary>
        /// Port fields are named "...Value", but their texts end in "Rate_Percent".
        /// BleedingLowerPortValue yields "...Bleeding.LowerPortRate_Percent". Each port has a rate,
        /// an Enabled flag and a BleedingType.
        /// </summary>
        public static readonly ParameterName BleedingLowerPortValue = new ParameterName("Zalrevel.Response.Bleeding.LowerPortRate_Percent");
        public static readonly ParameterName BleedingLowerPortEnabled = new ParameterName("Zalrevel.Response.Bleeding.LowerPortEnabled");
        public static readonly ParameterName BleedingLowerPortBleedingType = new ParameterName("Zalrevel.Response.Bleeding.LowerPortBleedingType");
        public static readonly ParameterName BleedingUpperPortValue = new ParameterName("Zalrevel.Response.Bleeding.UpperPortRate_Percent");
        public static readonly ParameterName BleedingUpperPortEnabled = new ParameterName("Zalrevel.Response.Bleeding.UpperPortEnabled");
        public static readonly ParameterName BleedingUpperPortBleedingType = new ParameterName("Zalrevel.Response.Bleeding.UpperPortBleedingType");
        /// <summary>
        /// Units sit in the text suffix: "_mlPerMinute" and "_ml". The field names spell them as
        /// "MlPerMinute" and "Ml". Keep the suffixes if editing, since they are part of the name.
        /// </summary>
        public static readonly ParameterName BleedingUterusBleedingMlPerMinute = new ParameterName("Zalrevel.Response.Bleeding.UterusBleedingRate_mlPerMinute");
        public static readonly ParameterName BleedingBloodLossMl = new ParameterName("Zalrevel.Response.Bleeding.AccumulatedBloodLoss_ml");
        /// <summary>
        /// Here the field name and text share little. BleedingBloodTankLossMl yields
        /// "accumulatedBloodVolume", which has no "_ml" suffix, while
        /// BleedingFilledBloodTankVolumeMl yields "filledBloodVolume_ml". BleedingRateFactor yields
        /// "bleedingRateHardwareFactor".
        /// </summary>
        public static readonly ParameterName BleedingBloodTankLossMl = new ParameterName("accumulatedBloodVolume");
        public static readonly ParameterName BleedingFilledBloodTankVolumeMl = new ParameterName("filledBloodVolume_ml");
        public static readonly ParameterName BleedingMeasuredBloodFlow = new ParameterName("MeasuredBloodFlow");
        public static readonly ParameterName BleedingRateFactor = new ParameterName("bleedingRateHardwareFactor");
        /// <summary>
        /// Texts starting with "MM " plus a camelCase word form another naming scheme. "MM
        /// hasFluids" at 231 follows it too.
        /// </summary>
        public static readonly ParameterName HasBleeding = new ParameterName("MM hasBleeding");
        public static readonly ParameterName ResetBloodVolume = new ParameterName("resetBloodVolume");

        /// <summary>
        /// Dotted secretion texts, one per region. The camelCase texts at 298–303 ("secretionEyes"
        /// and so on) are different strings and therefore different values. Choosing between
        /// SecretionsEyes and SecretionsEyesModel selects which text a caller gets.
        /// </summary>
        public static readonly ParameterName SecretionsEyes = new ParameterName("Zalrevel.Response.Secretions.Eyes");
        public static readonly ParameterName SecretionsSweatAmount = new ParameterName("Zalrevel.Response.Secretions.SweatAmount");
        public static readonly ParameterName SecretionsEars = new ParameterName("Zalrevel.Response.Secretions.Ears");
        public static readonly ParameterName SecretionsNose = new ParameterName("Zalrevel.Response.Secretions.Nose");
        public static readonly ParameterName SecretionsMouth = new ParameterName("Zalrevel.Response.Secretions.Mouth");
        public static readonly ParameterName SecretionsFroth = new ParameterName("Zalrevel.Response.Secretions.Froth");
        public static readonly ParameterName SecretionsUrine = new ParameterName("Zalrevel.Response.Secretions.Urine");
        public static readonly ParameterName HasFluids = new ParameterName("MM hasFluids");

        public static readonly ParameterName ConvulsionsType = new ParameterName("Zalrevel.Response.Convulsions.Type");
        /// <summary>
        /// TorsoMotionPercent yields "overrideTorsoMotion", which contains neither "Percent" nor a
        /// unit suffix. SeizureIntensityPercent at 238, by contrast, yields a text ending in
        /// "_Percent".
        /// </summary>
        public static readonly ParameterName TorsoMotionPercent = new ParameterName("overrideTorsoMotion");
        public static readonly ParameterName MuscleToneType = new ParameterName("Zalrevel.Response.MuscleTone.Type");
        public static readonly ParameterName HeadLimp = new ParameterName("Zalrevel.Response.HeadLimp");
        public static readonly ParameterName HeadSeizure = new ParameterName("Zalrevel.Response.HeadSeizure");
        public static readonly ParameterName SeizureIntensityPercent = new ParameterName("Zalrevel.Response.SeizureIntensity_Percent");

        /// <summary>
        /// The second path segment varies. PregnantUterusTone sits under "Response", while
        /// PregnantActualUterusTone sits under "Control", so the two texts differ in that segment
        /// as well as the leaf.
        /// </summary>
        public static readonly ParameterName PregnantUterusTone = new ParameterName("Zalrevel.Response.Pregnant.UterusTone");
        public static readonly ParameterName PregnantActualUterusTone = new ParameterName("Zalrevel.Control.Pregnant.ActualUterusTone");
        public static readonly ParameterName PregnantUterusMassageResponse = new ParameterName("Zalrevel.Response.Pregnant.UterusMassageResponse");
        public static readonly ParameterName FontanelleIsFull = new ParameterName("Zalrevel.Response.Fontanelle.IsFull");
        public static readonly ParameterName EnlargedLiver = new ParameterName("Zalrevel.Response.Liver.IsEnlarged");

        /// <summary>
        /// Monitor entries mostly come in sensor/on pairs. The sensor text may be a spaced phrase
        /// ("Attach 3-lead ECG") or camelCase ("abpSensor"), while the "On" text is camelCase
        /// ("ecgOn", "abpOn").
        /// </summary>
        public static readonly ParameterName EcgOn = new ParameterName("ecgOn");
        public static readonly ParameterName EcgSensor = new ParameterName("Attach 3-lead ECG");
        public static readonly ParameterName EcgPadsOn = new ParameterName("ecgPadsOn");
        public static readonly ParameterName EcgPadsSensor = new ParameterName("Attach shock electrodes");
        public static readonly ParameterName ArtificialShow12LeadECG = new ParameterName("artificialShow12LeadECG");
        /// <summary>
        /// PmShow12LeadEcg yields "SAPS_lead12MonitorDialogLogger", a text unrelated to its field
        /// name. The "ArtificialShow12LeadECG" text above uses a different form.
        /// </summary>
        public static readonly ParameterName PmShow12LeadEcg = new ParameterName("SAPS_lead12MonitorDialogLogger");
        /// <summary>
        /// SpO2 has three texts: two camelCase and one spaced phrase, "SpO2 probe attached". Each
        /// is a separate value.
        /// </summary>
        public static readonly ParameterName Spo2On = new ParameterName("spo2On");
        public static readonly ParameterName Spo2SensorAttachGui = new ParameterName("spo2SensorAttachGui");
        public static readonly ParameterName Spo2ProbeAttached = new ParameterName("SpO2 probe attached");
        public static readonly ParameterName AbpSensor = new ParameterName("abpSensor");
        public static readonly ParameterName AbpOn = new ParameterName("abpOn");
        public static readonly ParameterName CvpSensor = new ParameterName("cvpSensor");
        public static readonly ParameterName CvpOn = new ParameterName("cvpOn");
        public static readonly ParameterName PapSensor = new ParameterName("papSensor");
        public static readonly ParameterName PapOn = new ParameterName("papOn");
        public static readonly ParameterName Co2Sensor = new ParameterName("Attach capnometer");
        public static readonly ParameterName Co2On = new ParameterName("co2On");
        /// <summary>
        /// The CTG texts use the "Control" segment. PmShowVitals yields
        /// "...Control.CTG.ShowVitals", so it sits under the CTG group despite its "Pm" field
        /// prefix.
        /// </summary>
        public static readonly ParameterName CtgSensor = new ParameterName("Zalrevel.Control.CTG.ProbeConnected");
        public static readonly ParameterName CtgOn = new ParameterName("Zalrevel.Control.CTG.ShowCtg");
        public static readonly ParameterName PmShowVitals = new ParameterName("Zalrevel.Control.CTG.ShowVitals");
        public static readonly ParameterName TperiOn = new ParameterName("tperiOn");
        public static readonly ParameterName TbloodOn = new ParameterName("tbloodOn");
        /// <summary>
        /// AttachNibpCuff yields "attachNIBCuff", whose letters after "attach" differ from the
        /// field name. The four non-invasive pressure texts after it share the "nbp" prefix.
        /// </summary>
        public static readonly ParameterName AttachNibpCuff = new ParameterName("attachNIBCuff");
        public static readonly ParameterName NbpOn = new ParameterName("nbpOn");
        public static readonly ParameterName NbpMeasuring = new ParameterName("nbpMeasuring");
        public static readonly ParameterName NbpStat = new ParameterName("nbpStat");
        public static readonly ParameterName NbpEndMeasuring = new ParameterName("nbpEndMeasuring");
        /// <summary>
        /// Plain camelCase texts for alarms, volumes, popups and the metronome, each matching its
        /// field name with a lowercase first letter.
        /// </summary>
        public static readonly ParameterName AlarmsOn = new ParameterName("alarmsOn");
        public static readonly ParameterName AlarmsSilenced = new ParameterName("alarmsSilenced");
        public static readonly ParameterName AlarmVolume = new ParameterName("alarmVolume");
        public static readonly ParameterName PopupsOnPMControl = new ParameterName("popupsOnPMControl");
        public static readonly ParameterName Metronome = new ParameterName("metronome");
        public static readonly ParameterName DefibMonitorVolume = new ParameterName("defibMonitorVolume");

        /// <summary>
        /// Texts with the "PM_" prefix keep it along with their underscores. PmCprFeedbackShown
        /// yields "PM_QCPRFeedbackShown", which contains letters the field name lacks. The last
        /// entry in this group uses the "SAPS_" prefix instead.
        /// </summary>
        public static readonly ParameterName PmCprFeedbackShown = new ParameterName("PM_QCPRFeedbackShown");
        public static readonly ParameterName PmPowerMode = new ParameterName("PM_PowerMode");
        public static readonly ParameterName PmActualLayoutIndex = new ParameterName("PM_actualLayoutIndex");
        public static readonly ParameterName SapsDialogLayoutAsText = new ParameterName("SAPS_dialogLayoutAsText");

        /// <summary>
        /// Two spaced phrases follow a single-word text. ShocksForLifeNeverConvert yields
        /// "shocksForLife" with "NeverConvert" appended, so a prefix match on "shocksForLife" also
        /// catches it.
        /// </summary>
        public static readonly ParameterName Paroxysmal = new ParameterName("Paroxysmal");
        public static readonly ParameterName RunningText = new ParameterName("Running text");
        public static readonly ParameterName WaitingText = new ParameterName("Waiting text");
        public static readonly ParameterName ShocksForLifeNeverConvert = new ParameterName("shocksForLifeNeverConvert");
        public static readonly ParameterName ShocksForLife= new ParameterName("shocksForLife");
        /// <summary>
        /// The pacing and shock thresholds carry unit suffixes in the text: "_mA" and "_Joule". The
        /// field names spell them "MilliAmp" and "Joule".
        /// </summary>
        public static readonly ParameterName PacingThresholdMilliAmp = new ParameterName("Zalrevel.Response.Pacing.Threshold_mA");
        public static readonly ParameterName PacingEnabled = new ParameterName("Zalrevel.Response.Pacing.Enabled");
        public static readonly ParameterName Extrasystole = new ParameterName("Extrasystole");
        public static readonly ParameterName ShockThresholdJoule = new ParameterName("Zalrevel.Response.Shock.Threshold_Joule");

        /// <summary>
        /// Fields ending in "Model" map to short camelCase texts that do not contain "Model":
        /// HeartRateModel yields "heartRate". The secretion texts here use the singular "secretion"
        /// with the region, such as "secretionEars".
        /// </summary>
        public static readonly ParameterName HeartRateModel = new ParameterName("heartRate");
        public static readonly ParameterName BagUrineVolume = new ParameterName("bagUrineVolume");
        public static readonly ParameterName UrineFlowTypeModel = new ParameterName("urineFlowType");
        public static readonly ParameterName SecretionsEarsModel = new ParameterName("secretionEars");
        public static readonly ParameterName SecretionsEyesModel = new ParameterName("secretionEyes");
        public static readonly ParameterName SecretionsNoseModel = new ParameterName("secretionNose");
        public static readonly ParameterName SecretionsMouthModel = new ParameterName("secretionMouth");
        public static readonly ParameterName SecretionsFrothModel = new ParameterName("secretionFroth");
        public static readonly ParameterName SecretionsSweatModel = new ParameterName("secretionSweat");

        /// <summary>
        /// Each body region has a pair of texts: the region in camelCase plus "BleedingType", and
        /// the region plus "BleedingRateResult". Thorax yields "thoraxBleedingType" and
        /// "thoraxBleedingRateResult". Field names are the same words in PascalCase.
        /// </summary>
        public static readonly ParameterName ThoraxBleedingType = new ParameterName("thoraxBleedingType");
        public static readonly ParameterName ThoraxBleedingRateResult = new ParameterName("thoraxBleedingRateResult");

        public static readonly ParameterName NeckBleedingType = new ParameterName("neckBleedingType");
        public static readonly ParameterName NeckBleedingRateResult = new ParameterName("neckBleedingRateResult");

        public static readonly ParameterName HeadBleedingType = new ParameterName("headBleedingType");
        public static readonly ParameterName HeadBleedingRateResult = new ParameterName("headBleedingRateResult");

        /// <summary>
        /// Upper arm, lower arm and hand follow the same pair rule, with multi-word regions joined
        /// in camelCase: "upperArmBleedingType".
        /// </summary>
        public static readonly ParameterName UpperArmBleedingType = new ParameterName("upperArmBleedingType");
        public static readonly ParameterName UpperArmBleedingRateResult = new ParameterName("upperArmBleedingRateResult");

        public static readonly ParameterName LowerArmBleedingType = new ParameterName("lowerArmBleedingType");
        public static readonly ParameterName LowerArmBleedingRateResult = new ParameterName("lowerArmBleedingRateResult");

        public static readonly ParameterName HandBleedingType = new ParameterName("handBleedingType");
        public static readonly ParameterName HandBleedingRateResult = new ParameterName("handBleedingRateResult");

        /// <summary>
        /// Pelvis, femur, lower leg and foot repeat the type/rate-result pairing. Each text begins
        /// lowercase, even where the field begins with a multi-word region.
        /// </summary>
        public static readonly ParameterName PelvisBleedingType = new ParameterName("pelvisBleedingType");
        public static readonly ParameterName PelvisBleedingRateResult = new ParameterName("pelvisBleedingRateResult");

        public static readonly ParameterName FemurBleedingType = new ParameterName("femurBleedingType");
        public static readonly ParameterName FemurBleedingRateResult = new ParameterName("femurBleedingRateResult");

        public static readonly ParameterName LowerLegBleedingType = new ParameterName("lowerLegBleedingType");
        public static readonly ParameterName LowerLegBleedingRateResult = new ParameterName("lowerLegBleedingRateResult");

        public static readonly ParameterName FootBleedingType = new ParameterName("footBleedingType");
        public static readonly ParameterName FootBleedingRateResult = new ParameterName("footBleedingRateResult");

        /// <summary>
        /// The abdomen pair follows the same rule. Any new region added here needs both texts,
        /// following "&lt;region&gt;BleedingType" and "&lt;region&gt;BleedingRateResult", to stay
        /// consistent with its neighbours.
        /// </summary>
        public static readonly ParameterName AbdomenBleedingType = new ParameterName("abdomenBleedingType");
        public static readonly ParameterName AbdomenBleedingRateResult = new ParameterName("abdomenBleedingRateResult");

        /// <summary>
        /// The retroperitoneal pair is the last entry in the class. Its texts keep the long region
        /// word whole in camelCase: "retroperitonealBleedingType".
        /// </summary>
        public static readonly ParameterName RetroperitonealBleedingType = new ParameterName("retroperitonealBleedingType");
        public static readonly ParameterName RetroperitonealBleedingRateResult = new ParameterName("retroperitonealBleedingRateResult");
    }
}
