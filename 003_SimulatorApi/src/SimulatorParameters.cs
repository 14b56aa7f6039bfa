/*
 * Gives simulator code typed access, by ParameterName, to parameters mirrored from the server.
 * Initialize fills one dictionary, group by group, with mirror objects that ParameterMaker creates
 * either as model variables or as doc variables. The read, write, subscribe and trigger members
 * look a name up in that dictionary and pick a branch by the mirror's runtime type, converting
 * between int, double, bool and string where a branch allows it and throwing
 * NotImplementedException for other types. Initialize must therefore run before any of them.
 * GetInt and GetDouble skip the dictionary and query NetClientManager by string key, returning 0
 * on any failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NetParamLibCS;
using NetDataLib;
using NetClientLib;

namespace SimulatorApi
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly and reached from
    /// outside through ISimulatorParameters. All of its state is the parameters dictionary near the
    /// end of the class.
    /// </summary>
    class SimulatorParameters : ISimulatorParameters, IProfileSettings
    {
        /// <summary>
        /// Runs the groups in this fixed order. Most groups let a failed mirror creation propagate,
        /// which ends Initialize and leaves the later groups unregistered. Only the airway group
        /// catches its own failures, and three monitor entries go through TryMirrorDocParam.
        /// </summary>
        public void Initialize()
        {
            InitSessionParameters();
            InitEyeParameters();
            InitSoundParameters();
            InitAirWayParameters();
            InitCirculationParameters();
            InitConvulsionParameters();
            InitBleedingParameters();
            InitSecretionsParameters();
            InitMiscellaneousParameters();
            InitMonitorButtonsParameters();
            InitBirthingParameters();
            InitCardiacParameters();
        }

        /// <summary>
        /// Mirrors the session-control doc variables. Like most groups it resolves its list name
        /// through ParameterList.GetListName, and an exception here stops Initialize before any
        /// later group runs.
        /// </summary>
        private void InitSessionParameters()
        {
            var CLListName = ParameterList.GetListName("CL");
            MirrorDocParam(CLListName, ParameterName.StartedSimulation);
            MirrorDocParam(CLListName, ParameterName.PauseSimulation);
            MirrorDocParam(CLListName, ParameterName.EnableAutomaticMode);
        }

        /// <summary>
        /// Mixes model and doc mirrors. Which helper a name goes through decides whether the
        /// factory is asked for a VARIABLE or a DOC_VARIABLE, so moving a name between the two
        /// calls changes what gets mirrored. A name mirrored twice keeps only the object from the
        /// later call.
        /// </summary>
        private void InitEyeParameters()
        {
            var CLListName = ParameterList.GetListName("CL");
            MirrorModelParam(CLListName, ParameterName.LightInEyes);
            MirrorModelParam(CLListName, ParameterName.BlinkingFrequenzy);
            MirrorModelParam(CLListName, ParameterName.OverrideBlinkingFrequenzy);
            MirrorModelParam(CLListName, ParameterName.BlinkingFrequenzy);
            MirrorDocParam(CLListName, ParameterName.EyesShutdown);
            MirrorDocParam(CLListName, ParameterName.SAPSResetEyesCommand);
            MirrorDocParam(CLListName, ParameterName.SAPSLinkedPupils);
            MirrorDocParam(CLListName, ParameterName.LightSensitivity);
            MirrorDocParam(CLListName, ParameterName.EyelidStatus);
            MirrorDocParam(CLListName, ParameterName.CurrentPupilSizeLeftDoc);
            MirrorDocParam(CLListName, ParameterName.CurrentPupilSizeRightDoc);
            MirrorModelParam(CLListName, ParameterName.OpenEyesLeft);
            MirrorModelParam(CLListName, ParameterName.OpenEyesRight);
            MirrorDocParam(CLListName, ParameterName.SAPSBlinkEyeCommand);
            MirrorDocParam(CLListName, ParameterName.SAPSBlinkEyeCommandLocal);
            MirrorDocParam(CLListName, ParameterName.DocOverridePupilSizeLeft);
            MirrorDocParam(CLListName, ParameterName.DocOverridePupilSizeRight);
            MirrorModelParam(CLListName, ParameterName.ResetOpenEyes);
            MirrorModelParam(CLListName, ParameterName.HalfWayOpen);
            MirrorModelParam(CLListName, ParameterName.ReducedPapillaeSpeedMode);
            MirrorDocParam(CLListName, ParameterName.NoPupilResponseLeftEye);
            MirrorDocParam(CLListName, ParameterName.NoPupilResponseRightEye);
        }

        /// <summary>
        /// Every entry here is a doc variable. They are created in sequence without protection, so
        /// a failure on one name leaves that name and every later sound, auscultation and
        /// pregnancy-sound entry out of the dictionary.
        /// </summary>
        private void InitSoundParameters()
        {
            var CLListName = ParameterList.GetListName("CL");

            MirrorDocParam(CLListName, ParameterName.VocalPlay);
            MirrorDocParam(CLListName, ParameterName.VocalRepeat);
            MirrorDocParam(CLListName, ParameterName.VocalRepeatInterval);
            MirrorDocParam(CLListName, ParameterName.VocalVolumePercent);
            MirrorDocParam(CLListName, ParameterName.VocalStop);
            MirrorDocParam(CLListName, ParameterName.VocalPause);
            MirrorDocParam(CLListName, ParameterName.VocalPlayerStatus);
            MirrorDocParam(CLListName, ParameterName.SAPSInitiateAuscultationMute);
            MirrorDocParam(CLListName, ParameterName.SAPSAuscultationMute);
            MirrorDocParam(CLListName, ParameterName.SAPSAuscultationMuteTime);

            MirrorDocParam(CLListName, ParameterName.AuscultationHeartPresetName);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftPresetName);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightPresetName);
            MirrorDocParam(CLListName, ParameterName.AuscultationBowelPresetName);

            MirrorDocParam(CLListName, ParameterName.BloodPressureAuscultationGap);
            MirrorDocParam(CLListName, ParameterName.BloodPressureKorotkoffVolume);

            MirrorDocParam(CLListName, ParameterName.AuscultationHeartWhole);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftWhole);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftAnteriorWhole);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftPosteriorWhole);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightWhole);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightAnteriorWhole);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightPosteriorWhole);
            MirrorDocParam(CLListName, ParameterName.AuscultationBowelWhole);
            MirrorDocParam(CLListName, ParameterName.AuscultationHeartWholeVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftWholeVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftAnteriorWholeVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftPosteriorWholeVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightWholeVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightAnteriorWholeVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightPosteriorWholeVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationBowelWholeVolumePercent);

            MirrorDocParam(CLListName, ParameterName.AuscultationHeartAortic);
            MirrorDocParam(CLListName, ParameterName.AuscultationHeartAorticVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationHeartPulmonary);
            MirrorDocParam(CLListName, ParameterName.AuscultationHeartPulmonaryVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationHeartTricuspid);
            MirrorDocParam(CLListName, ParameterName.AuscultationHeartTricuspidVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationHeartMitral);
            MirrorDocParam(CLListName, ParameterName.AuscultationHeartMitralVolumePercent);

            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightAnteriorUpper);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightAnteriorUpperVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightAnteriorMiddle);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightAnteriorMiddleVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftAnteriorUpper);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftAnteriorUpperVolumePercent);

            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightPosteriorUpper);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightPosteriorUpperVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightPosteriorLower);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightPosteriorLowerVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftPosteriorUpper);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftPosteriorUpperVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftPosteriorLower);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftPosteriorLowerVolumePercent);

            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightAnteriorLower);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungRightAnteriorLowerVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftAnteriorLower);
            MirrorDocParam(CLListName, ParameterName.AuscultationLungLeftAnteriorLowerVolumePercent);

            MirrorDocParam(CLListName, ParameterName.AuscultationBowelLeftUpper);
            MirrorDocParam(CLListName, ParameterName.AuscultationBowelLeftUpperVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationBowelLeftLower);
            MirrorDocParam(CLListName, ParameterName.AuscultationBowelLeftLowerVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationBowelRightUpper);
            MirrorDocParam(CLListName, ParameterName.AuscultationBowelRightUpperVolumePercent);
            MirrorDocParam(CLListName, ParameterName.AuscultationBowelRightLower);
            MirrorDocParam(CLListName, ParameterName.AuscultationBowelRightLowerVolumePercent);
            MirrorDocParam(CLListName, ParameterName.PregnantSoundDuringContractions);
        }


        /// <summary>
        /// All pulse and capillary-refill entries are doc variables. HeartRateModel alone is
        /// mirrored as a model variable.
        /// </summary>
        private void InitCirculationParameters()
        {
            var CLListName = ParameterList.GetListName("CL");
            MirrorDocParam(CLListName, ParameterName.PulseCentral);
            MirrorDocParam(CLListName, ParameterName.PulseRightLeg);
            MirrorDocParam(CLListName, ParameterName.PulseLeftLeg);
            MirrorDocParam(CLListName, ParameterName.PulseRightFoot);
            MirrorDocParam(CLListName, ParameterName.PulseLeftFoot);
            MirrorDocParam(CLListName, ParameterName.PulseRightArm);
            MirrorDocParam(CLListName, ParameterName.PulseLeftArm);
            MirrorDocParam(CLListName, ParameterName.PulseRightHand);
            MirrorDocParam(CLListName, ParameterName.PulseLeftHand);
            MirrorDocParam(CLListName, ParameterName.PulseFemoral);
            MirrorDocParam(CLListName, ParameterName.PulseNeck);
            MirrorDocParam(CLListName, ParameterName.PulseUmbilical);
            MirrorDocParam(CLListName, ParameterName.PulseSilence);
            MirrorDocParam(CLListName, ParameterName.PulseRulesEnabled);
            MirrorDocParam(CLListName, ParameterName.PulseCentralLimited);
            MirrorDocParam(CLListName, ParameterName.PulseRightLegLimited);
            MirrorDocParam(CLListName, ParameterName.PulseLeftLegLimited);
            MirrorDocParam(CLListName, ParameterName.PulseRightFootLimited);
            MirrorDocParam(CLListName, ParameterName.PulseLeftFootLimited);
            MirrorDocParam(CLListName, ParameterName.PulseRightArmLimited);
            MirrorDocParam(CLListName, ParameterName.PulseLeftArmLimited);
            MirrorDocParam(CLListName, ParameterName.PulseRightHandLimited);
            MirrorDocParam(CLListName, ParameterName.PulseLeftHandLimited);
            MirrorDocParam(CLListName, ParameterName.PulseFemoralLimited);
            MirrorDocParam(CLListName, ParameterName.PulseNeckLimited);
            MirrorDocParam(CLListName, ParameterName.PulseUmbilicalLimited);

            MirrorDocParam(CLListName, ParameterName.CapillaryRefillTimeEnabled);
            MirrorDocParam(CLListName, ParameterName.CapillaryRefillTimeSternumSeconds);
            MirrorDocParam(CLListName, ParameterName.CapillaryRefillTimeLeftHandSeconds);

            MirrorModelParam(CLListName, ParameterName.HeartRateModel);
        }

        /// <summary>
        /// Convulsion and muscle-tone settings are doc variables. TorsoMotionPercent is taken from
        /// the model side.
        /// </summary>
        private void InitConvulsionParameters()
        {
            var CLListName = ParameterList.GetListName("CL");
            MirrorDocParam(CLListName, ParameterName.ConvulsionsType);
            MirrorDocParam(CLListName, ParameterName.MuscleToneType);
            MirrorDocParam(CLListName, ParameterName.HeadLimp);
            MirrorDocParam(CLListName, ParameterName.HeadSeizure);
            MirrorDocParam(CLListName, ParameterName.SeizureIntensityPercent);
            MirrorModelParam(CLListName, ParameterName.TorsoMotionPercent);
        }

        /// <summary>
        /// The only group with its own error handling, so a failure here never ends Initialize.
        /// Circulation and the groups after it still get registered.
        /// </summary>
        private void InitAirWayParameters()
        {
            var CLListName = ParameterList.GetListName("CL");
            // Any failure past the inner block is reported. It skips the rest of this group,
            // because the remaining calls sit in the same try, but Initialize continues.
            try
            {
                // Failures for these three names are swallowed without any report. If the first
                // one fails, the other two are skipped as well, while the airway mirrors below are
                // still attempted.
                try
                {
                    MirrorDocParam(CLListName, ParameterName.AirwayOpenBreathsMinNrOKVentsPhase1);
                    MirrorDocParam(CLListName, ParameterName.AirwayOpenBreathsMinNrOKVentsPhase2);
                    MirrorDocParam(CLListName, ParameterName.LungRecruitmentBool);
                }
                catch
                {
                }

                MirrorDocParam(CLListName, ParameterName.AirwayLungCompliancePercent);
                MirrorDocParam(CLListName, ParameterName.AirwayLungResistanceLeftPercent);
                MirrorDocParam(CLListName, ParameterName.AirwayLungResistanceRightPercent);
                MirrorDocParam(CLListName, ParameterName.AirwayPneumothoraxLeftVer2);
                MirrorDocParam(CLListName, ParameterName.AirwayPneumothoraxRightVer2);
                MirrorDocParam(CLListName, ParameterName.AirwayLaryngospasmPercent);
                MirrorDocParam(CLListName, ParameterName.AirwayPharyngealObstruction);
                MirrorDocParam(CLListName, ParameterName.AirwayTongueEdemaPercent);
                MirrorDocParam(CLListName, ParameterName.AirwayTracheostomaOpeningPercent);
                MirrorDocParam(CLListName, ParameterName.AirwayDecreasedCervicalMotion);
                MirrorDocParam(CLListName, ParameterName.AirwayTrismus);
                MirrorDocParam(CLListName, ParameterName.AirwayFBAO);
                MirrorModelParam(CLListName, ParameterName.AirwayStomachDecompression);
                MirrorDocParam(CLListName, ParameterName.StomachInflationMain);
                MirrorDocParam(CLListName, ParameterName.IntubationMistakeBool);
                MirrorDocParam(CLListName, ParameterName.RespirationCO2Exhalation);
                MirrorModelParam(CLListName, ParameterName.AirwayObstructionUpper);
                MirrorModelParam(CLListName, ParameterName.AirwayResistance);
                MirrorModelParam(CLListName, ParameterName.BreathingDirection);
                MirrorModelParam(CLListName, ParameterName.RespRate);
                MirrorModelParam(CLListName, ParameterName.OverrideRespRate);
                MirrorDocParam(CLListName, ParameterName.SAPSSpontaneousBreathVolumeLeftLung);
                MirrorDocParam(CLListName, ParameterName.SAPSSpontaneousBreathVolumeRightLung);
                MirrorModelParam(CLListName, ParameterName.VlungLeft);
                MirrorModelParam(CLListName, ParameterName.VlungRight);
                MirrorModelParam(CLListName, ParameterName.BagMaskVentilationDirection);

                MirrorModelParam(CLListName, ParameterName.AirwayObstructionNoLimit);
                MirrorModelParam(CLListName, ParameterName.AirwayObstructionSevereLimit);
                MirrorModelParam(CLListName, ParameterName.AirwayObstructionMaximalLimit);
                MirrorDocParam(CLListName, ParameterName.CantVentilate);
                MirrorDocParam(CLListName, ParameterName.CantIntubate);
                MirrorDocParam(CLListName, ParameterName.BilateralTensionPneumothorax);
                MirrorDocParam(CLListName, ParameterName.LeftSidedTensionPneumothorax);
                MirrorDocParam(CLListName, ParameterName.RightSidedTensionPneumothorax);
                MirrorDocParam(CLListName, ParameterName.ScenarioStarted);
                MirrorDocParam(CLListName, ParameterName.ResetAll);
                MirrorDocParam(CLListName, ParameterName.TongueFallback);
                MirrorDocParam(CLListName, ParameterName.SAPSPresetSelection);
                MirrorDocParam(CLListName, ParameterName.StomachDistentionEnabled);
                MirrorDocParam(CLListName, ParameterName.StomachDistentionReleaseAir);
                MirrorDocParam(CLListName, ParameterName.StomachDistentionInflate);
                MirrorDocParam(CLListName, ParameterName.BreathingPattern);
                MirrorDocParam(CLListName, ParameterName.ChestRise);
                MirrorDocParam(CLListName, ParameterName.ExternalLungMode);
                MirrorDocParam(CLListName, ParameterName.AirFlowBlocked);
            }
            catch (Exception exception)
            {
                // The exception is reported instead of rethrown. Names after the failing one
                // simply have no entry, so Contains returns false for them and the other lookups
                // throw.
                ClientWarningManager.get().reportException(exception);
            }
        }

        /// <summary>
        /// Last group in Initialize. It mixes doc values with two model variables for shock counts.
        /// </summary>
        private void InitCardiacParameters()
        {
            var CLListName = ParameterList.GetListName("CL");
            MirrorDocParam(CLListName, ParameterName.Paroxysmal);
            MirrorDocParam(CLListName, ParameterName.RunningText);
            MirrorDocParam(CLListName, ParameterName.WaitingText);
            MirrorModelParam(CLListName, ParameterName.ShocksForLifeNeverConvert);
            MirrorModelParam(CLListName, ParameterName.ShocksForLife);
            MirrorDocParam(CLListName, ParameterName.PacingThresholdMilliAmp);
            MirrorDocParam(CLListName, ParameterName.PacingEnabled);
            MirrorDocParam(CLListName, ParameterName.Extrasystole);
            MirrorDocParam(CLListName, ParameterName.ShockThresholdJoule);
        }


        /// <summary>
        /// Port, uterus and blood-loss values come from the doc side. The per-region type and rate
        /// pairs are mirrored as model variables.
        /// </summary>
        private void InitBleedingParameters()
        {
            var CLListName = ParameterList.GetListName("CL");

            MirrorDocParam(CLListName, ParameterName.BleedingLowerPortValue);
            MirrorDocParam(CLListName, ParameterName.BleedingLowerPortEnabled);
            MirrorDocParam(CLListName, ParameterName.BleedingLowerPortBleedingType);
            MirrorDocParam(CLListName, ParameterName.BleedingUpperPortValue);
            MirrorDocParam(CLListName, ParameterName.BleedingUpperPortEnabled);
            MirrorDocParam(CLListName, ParameterName.BleedingUpperPortBleedingType);
            MirrorDocParam(CLListName, ParameterName.BleedingUterusBleedingMlPerMinute);
            MirrorDocParam(CLListName, ParameterName.BleedingBloodLossMl);
            MirrorDocParam(CLListName, ParameterName.BleedingBloodTankLossMl);
            MirrorDocParam(CLListName, ParameterName.BleedingFilledBloodTankVolumeMl);
            MirrorDocParam(CLListName, ParameterName.BleedingMeasuredBloodFlow);
            MirrorModelParam(CLListName, ParameterName.BleedingRateFactor);
            MirrorDocParam(CLListName, ParameterName.HasBleeding);
            MirrorDocParam(CLListName, ParameterName.ResetBloodVolume);

            MirrorModelParam(CLListName, ParameterName.ThoraxBleedingType);
            MirrorModelParam(CLListName, ParameterName.ThoraxBleedingRateResult);
            MirrorModelParam(CLListName, ParameterName.NeckBleedingType);
            MirrorModelParam(CLListName, ParameterName.NeckBleedingRateResult);
            MirrorModelParam(CLListName, ParameterName.HeadBleedingType);
            MirrorModelParam(CLListName, ParameterName.HeadBleedingRateResult);
            MirrorModelParam(CLListName, ParameterName.UpperArmBleedingType);
            MirrorModelParam(CLListName, ParameterName.UpperArmBleedingRateResult);
            MirrorModelParam(CLListName, ParameterName.LowerArmBleedingType);
            MirrorModelParam(CLListName, ParameterName.LowerArmBleedingRateResult);
            MirrorModelParam(CLListName, ParameterName.HandBleedingType);
            MirrorModelParam(CLListName, ParameterName.HandBleedingRateResult);
            MirrorModelParam(CLListName, ParameterName.PelvisBleedingType);
            MirrorModelParam(CLListName, ParameterName.PelvisBleedingRateResult);
            MirrorModelParam(CLListName, ParameterName.FemurBleedingType);
            MirrorModelParam(CLListName, ParameterName.FemurBleedingRateResult);
            MirrorModelParam(CLListName, ParameterName.LowerLegBleedingType);
            MirrorModelParam(CLListName, ParameterName.LowerLegBleedingRateResult);
            MirrorModelParam(CLListName, ParameterName.FootBleedingType);
            MirrorModelParam(CLListName, ParameterName.FootBleedingRateResult);
            MirrorModelParam(CLListName, ParameterName.AbdomenBleedingType);
            MirrorModelParam(CLListName, ParameterName.AbdomenBleedingRateResult);
            MirrorModelParam(CLListName, ParameterName.RetroperitonealBleedingType);
            MirrorModelParam(CLListName, ParameterName.RetroperitonealBleedingRateResult);
        }

        /// <summary>
        /// Secretion settings are mirrored from the doc. Their *Model counterparts and the
        /// urine-bag volume are mirrored as model variables.
        /// </summary>
        private void InitSecretionsParameters()
        {
            var CLListName = ParameterList.GetListName("CL");
            MirrorDocParam(CLListName, ParameterName.SecretionsEyes);
            MirrorDocParam(CLListName, ParameterName.SecretionsSweatAmount);
            MirrorDocParam(CLListName, ParameterName.SecretionsEars);
            MirrorDocParam(CLListName, ParameterName.SecretionsNose);
            MirrorDocParam(CLListName, ParameterName.SecretionsMouth);
            MirrorDocParam(CLListName, ParameterName.SecretionsFroth);
            MirrorDocParam(CLListName, ParameterName.SecretionsUrine);
            MirrorDocParam(CLListName, ParameterName.HasFluids);

            MirrorModelParam(CLListName, ParameterName.BagUrineVolume);
            MirrorModelParam(CLListName, ParameterName.UrineFlowTypeModel);
            MirrorModelParam(CLListName, ParameterName.SecretionsEarsModel);
            MirrorModelParam(CLListName, ParameterName.SecretionsEyesModel);
            MirrorModelParam(CLListName, ParameterName.SecretionsNoseModel);
            MirrorModelParam(CLListName, ParameterName.SecretionsMouthModel);
            MirrorModelParam(CLListName, ParameterName.SecretionsFrothModel);
            MirrorModelParam(CLListName, ParameterName.SecretionsSweatModel);
        }

        /// <summary>
        /// Two plain doc flags. Any failure here still stops Initialize before the monitor,
        /// birthing and cardiac groups.
        /// </summary>
        private void InitMiscellaneousParameters()
        {
            var CLListName = ParameterList.GetListName("CL");
            MirrorDocParam(CLListName, ParameterName.FontanelleIsFull);
            MirrorDocParam(CLListName, ParameterName.EnlargedLiver);
        }

        /// <summary>
        /// Most monitor entries abort Initialize on failure, like the other groups. Three of them
        /// are made optional below.
        /// </summary>
        private void InitMonitorButtonsParameters()
        {
            var CLListName = ParameterList.GetListName("CL");

            MirrorDocParam(CLListName, ParameterName.EcgOn);
            MirrorDocParam(CLListName, ParameterName.EcgSensor);
            MirrorDocParam(CLListName, ParameterName.EcgPadsOn);
            MirrorDocParam(CLListName, ParameterName.EcgPadsSensor);
            MirrorDocParam(CLListName, ParameterName.ArtificialShow12LeadECG);
            MirrorDocParam(CLListName, ParameterName.PmShow12LeadEcg);
            MirrorDocParam(CLListName, ParameterName.Spo2On);
            MirrorDocParam(CLListName, ParameterName.Spo2SensorAttachGui);
            MirrorDocParam(CLListName, ParameterName.Spo2ProbeAttached);
            MirrorDocParam(CLListName, ParameterName.AbpSensor);
            MirrorDocParam(CLListName, ParameterName.AbpOn);
            MirrorDocParam(CLListName, ParameterName.CvpSensor);
            MirrorDocParam(CLListName, ParameterName.CvpOn);
            MirrorDocParam(CLListName, ParameterName.PapSensor);
            MirrorDocParam(CLListName, ParameterName.PapOn);
            MirrorDocParam(CLListName, ParameterName.Co2Sensor);
            MirrorDocParam(CLListName, ParameterName.Co2On);
            MirrorDocParam(CLListName, ParameterName.CtgSensor);
            MirrorDocParam(CLListName, ParameterName.CtgOn);
            MirrorDocParam(CLListName, ParameterName.PmShowVitals);
            MirrorDocParam(CLListName, ParameterName.TperiOn);
            MirrorDocParam(CLListName, ParameterName.TbloodOn);
            MirrorDocParam(CLListName, ParameterName.AttachNibpCuff);
            MirrorDocParam(CLListName, ParameterName.NbpOn);
            MirrorDocParam(CLListName, ParameterName.NbpMeasuring);
            MirrorDocParam(CLListName, ParameterName.NbpStat);
            MirrorDocParam(CLListName, ParameterName.NbpEndMeasuring);
            MirrorDocParam(CLListName, ParameterName.AlarmsOn);
            MirrorDocParam(CLListName, ParameterName.AlarmsSilenced);
            MirrorDocParam(CLListName, ParameterName.AlarmVolume);
            MirrorDocParam(CLListName, ParameterName.PopupsOnPMControl);
            MirrorDocParam(CLListName, ParameterName.PmPowerMode);
            MirrorDocParam(CLListName, ParameterName.PmActualLayoutIndex);
            // These three go through TryMirrorDocParam. A name the server cannot mirror is
            // reported and left out, and the following entries are still created.
            TryMirrorDocParam(CLListName, ParameterName.Metronome);
            TryMirrorDocParam(CLListName, ParameterName.DefibMonitorVolume);
            TryMirrorDocParam(CLListName, ParameterName.PmCprFeedbackShown);

            // Its list name is passed as a literal instead of through ParameterList.GetListName
            // like every other entry in this method.
            MirrorDocParam("MBC", ParameterName.SapsDialogLayoutAsText);
        }

        /// <summary>
        /// Three doc values for uterus tone and massage response.
        /// </summary>
        private void InitBirthingParameters()
        {
            var CLListName = ParameterList.GetListName("CL");

            MirrorDocParam(CLListName, ParameterName.PregnantUterusTone);
            MirrorDocParam(CLListName, ParameterName.PregnantActualUterusTone);
            MirrorDocParam(CLListName, ParameterName.PregnantUterusMassageResponse);
        }

        /// <summary>
        /// Registers a listener of the requested kind and, if asked, calls it once right away.
        /// Unknown names throw UnknownParameterException unless ignoreUnknownParameter is set.
        /// </summary>
        public void Subscribe(ParameterName paramName, PropertyChangedEventHandler listener, EventType type = EventType.ValueChanged, bool ignoreUnknownParameter = false, bool sendInitialValue = false)
        {
            try
            {
                // Turning a missing key into UnknownParameterException lets the catch below honour
                // ignoreUnknownParameter. Without this check, the dictionary indexer inside the
                // helpers would throw KeyNotFoundException, which that catch does not handle.
                if (!parameters.ContainsKey(paramName))
                {
                    throw new UnknownParameterException(paramName);
                }
                // There is no default case. An EventType outside these three registers nothing and
                // raises no error, yet sendInitialValue still calls the listener.
                switch (type)
                {
                    case EventType.ValueChanged:
                        AddValueListener(paramName, listener);
                        break;
                    case EventType.EnabledChanged:
                        AddEnabledListener(paramName, listener);
                        break;
                    case EventType.EventChanged:
                        AddEventListener(paramName, listener);
                        break;
                }
                // Runs only after registration succeeded, so a helper that throws
                // NotImplementedException prevents the initial call as well.
                if (sendInitialValue)
                {
                    // The sender is the mirror object itself and PropertyName is the enum member's
                    // name. For example, ParameterName.PulseNeck gives "PulseNeck".
                    listener(parameters[paramName], new PropertyChangedEventArgs(paramName.ToString()));
                }
            }
            catch (UnknownParameterException)
            {
                // Also catches UnknownParameterException thrown by a helper when the stored entry
                // is null, so with the flag set that case is silent too. NotImplementedException
                // is never caught here.
                if (!ignoreUnknownParameter)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Fires a doc event parameter. Other parameter types, even mirrored ones, throw
        /// NotImplementedException.
        /// </summary>
        public void TriggerEvent(ParameterName paramName)
        {
            // The same lookup opens every reader and writer below. For a name that was never
            // mirrored, the indexer itself throws KeyNotFoundException, and the ?? branch only
            // fires when the stored entry is null.
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            switch (param)
            {
                case ParameterDocEvent paramEvent:
                    // The event is raised with a null sender and null arguments.
                    paramEvent.TriggerEvent(null, null);
                    break;
                default:
                    throw new NotImplementedException($"TriggerEvent not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// True for any mirrored name, even one whose stored entry is null. IsNull tells those
        /// cases apart.
        /// </summary>
        public bool Contains(ParameterName paramName)
        {
            return parameters.ContainsKey(paramName);
        }

        /// <summary>
        /// An unmirrored name returns false instead of throwing, unlike the readers. A mirrored
        /// parameter that is not a ParameterDoc throws NotImplementedException.
        /// </summary>
        public bool IsEnabled(ParameterName paramName)
        {
            // TryGetValue avoids the KeyNotFoundException that the indexer-based lookups would
            // raise.
            if (!parameters.TryGetValue(paramName, out Parameter param))
            {
                return false;
            }
            switch (param)
            {
                case ParameterDoc paramDoc:
                    return paramDoc.Enabled;
                default:
                    throw new NotImplementedException($"Enabled check not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// Returns true for a missing key and for a stored null. When it returns false, the lookup
        /// that opens the readers and writers raises neither KeyNotFoundException nor
        /// UnknownParameterException.
        /// </summary>
        public bool IsNull(ParameterName paramName)
        {
            if (!parameters.TryGetValue(paramName, out Parameter param))
            {
                return true;
            }

            if (param is null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only string doc values accept text. No parsing into numeric parameters takes place.
        /// </summary>
        public void Write(ParameterName paramName, string paramValue)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            switch (param)
            {
                case ParameterDocValue<string> stringParam:
                    stringParam.paramValue = paramValue;
                    break;
                default:
                    throw new NotImplementedException($"String write access not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// Accepts only int-backed mirrors. Because a literal int selects this overload,
        /// Write(name, 5) on a double parameter lands in the default branch and throws, while
        /// Write(name, 5.0) succeeds through the double overload.
        /// </summary>
        public void Write(ParameterName paramName, int paramValue)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            switch (param)
            {
                case ParameterDocValue<int> intParam:
                    intParam.paramValue = paramValue;
                    break;
                case ParameterVariableInteger intVarParam:
                    intVarParam.paramValue = paramValue;
                    break;
                default:
                    throw new NotImplementedException($"Integer write access not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// Accepts double doc values, double model variables and integer model variables. Only the
        /// integer variable case changes the value.
        /// </summary>
        public void Write(ParameterName paramName, double paramValue)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            switch (param)
            {
                case ParameterDocValue<double> doubleParam:
                    doubleParam.paramValue = paramValue;
                    break;
                case ParameterVariableDouble doubleParam:
                    doubleParam.paramValue = paramValue;
                    break;
                case ParameterVariableInteger intParam:
                    // Convert.ToInt32 rounds to the nearest integer, with halves going to the even
                    // neighbour. So 2.4 becomes 2, 2.5 becomes 2 and 3.5 becomes 4, and values
                    // outside the Int32 range throw OverflowException.
                    intParam.paramValue = System.Convert.ToInt32(paramValue);
                    break;
                default:
                    throw new NotImplementedException($"Double write access not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// Writes a flag into bool-typed mirrors directly and into integer-typed mirrors as 1 or 0.
        /// </summary>
        public void Write(ParameterName paramName, bool paramValue)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            // Cases are tested top to bottom and the first match wins, so the event-bool branch is
            // taken before the plain bool value branch.
            switch (param)
            {
                case ParameterDocEventBool eventBoolParam:
                    eventBoolParam.paramValue = paramValue;
                    break;
                case ParameterDocValue<bool> boolParam:
                    boolParam.paramValue = paramValue;
                    break;
                case ParameterDocValue<int> intParam:
                    // true is stored as 1 and false as 0. ReadBool reads any non-zero value back
                    // as true, so the pair round-trips.
                    intParam.paramValue = paramValue ? 1 : 0;
                    break;
                case ParameterVariableInteger intVarParam:
                    intVarParam.paramValue = paramValue ? 1 : 0;
                    break;
                default:
                    throw new NotImplementedException($"Boolean write access not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// Returns text for string doc values, integer variables and enum variables. All other
        /// types throw NotImplementedException.
        /// </summary>
        public string ReadString(ParameterName paramName)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            switch (param)
            {
                case ParameterDocValue<string> stringParam:
                    return stringParam.paramValue;
                case ParameterVariableInteger intVarParam:
                    // Gives the decimal text of the stored integer, for example 42 becomes "42".
                    return intVarParam.paramValue.ToString();
                case ParameterVariableEnum enumVarParam:
                    // The enum mirror's paramValue is the numeric index that ReadEnumName uses, so
                    // this returns a number such as "2", not a name.
                    return enumVarParam.paramValue.ToString();
                default:
                    throw new NotImplementedException($"String read access not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// Maps an enum variable's stored index to its name through GetEnumNames. Only
        /// ParameterVariableEnum is supported.
        /// </summary>
        public string ReadEnumName(ParameterName paramName)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            switch (param)
            {
                case ParameterVariableEnum enumVarParam:
                    var enumNames = enumVarParam.GetEnumNames();
                    // The bounds check keeps ElementAt from throwing. With three names, index 1
                    // returns the second name, while 3 or -1 fall back to the text "3" or "-1".
                    return enumVarParam.paramValue >= 0 && enumVarParam.paramValue < enumNames.Count ? enumNames.ElementAt(enumVarParam.paramValue) : enumVarParam.paramValue.ToString();
                default:
                    throw new NotImplementedException($"ReadEnumName not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// Returns the stored integer for int doc values, integer variables and enum variables.
        /// </summary>
        public int ReadInt(ParameterName paramName)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            switch (param)
            {
                case ParameterDocValue<int> intParam:
                    return intParam.paramValue;
                case ParameterVariableInteger intVarParam:
                    return intVarParam.paramValue;
                // For enums this is the raw index, the same number that ReadEnumName looks up.
                case ParameterVariableEnum enumVarParam:
                    return enumVarParam.paramValue;
                default:
                    throw new NotImplementedException($"Integer read access not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// Supports double variables and double, int and float doc values. ParameterVariableInteger
        /// is not among them and throws NotImplementedException, although Write(double) accepts it.
        /// </summary>
        public double ReadDouble(ParameterName paramName)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            switch (param)
            {
                case ParameterVariableDouble doubleVarParam:
                    return doubleVarParam.paramValue;
                case ParameterDocValue<double> doubleParam:
                    return doubleParam.paramValue;
                case ParameterDocValue<int> intValueParam:
                    return Convert.ToDouble(intValueParam.paramValue);
                case ParameterDocValue<float> floatValueParam:
                    // Widening float to double keeps the float's exact binary value, so 0.1f reads
                    // back as 0.10000000149011612, not 0.1.
                    return Convert.ToDouble(floatValueParam.paramValue);
                default:
                    throw new NotImplementedException($"Double read access not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// Reads bool-typed mirrors directly and treats integer-typed mirrors as flags.
        /// </summary>
        public bool ReadBool(ParameterName paramName)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            switch (param)
            {
                case ParameterDocEventBool eventBoolParam:
                    return eventBoolParam.paramValue;
                case ParameterDocValue<bool> boolParam:
                    return boolParam.paramValue;
                case ParameterDocValue<int> intParam:
                    // Any non-zero integer counts as true: 1, -1 and 7 all read as true, and only
                    // 0 reads as false.
                    return intParam.paramValue != 0;
                case ParameterVariableInteger intVarParam:
                    return intVarParam.paramValue != 0;
                default:
                    throw new NotImplementedException($"Boolean read access not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// An overload taking a ParameterName, not an override of object.ToString. It returns the
        /// enum mirror's own ToString result, unlike the index from ReadString or the name lookup
        /// in ReadEnumName.
        /// </summary>
        public string ToString(ParameterName paramName)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            switch (param)
            {
                case ParameterVariableEnum enumParam:
                    return enumParam.ToString();

                default:
                    throw new NotImplementedException($"ToString access not implemented for {paramName}: {param.GetType().Name}");
            }
        }
        /// <summary>
        /// Reads an integer from NetClientManager by string key and optional location. It does not
        /// touch the parameters dictionary, so names that were never mirrored can be read.
        /// </summary>
        public int GetInt(string key, string location = "")
        {
            try
            {
                // The location defaults to an empty string and is passed through unchanged.
                return NetClientManager.sGet().easyGetInt(key, location);
            }
            catch
            {
                // Every exception becomes 0, so callers cannot tell a stored zero from a failed
                // lookup.
                return 0;
            }
        }
        /// <summary>
        /// Double counterpart of GetInt with the same error handling. A failed read and a stored
        /// 0.0 give the same result.
        /// </summary>
        public double GetDouble(string key, string location = "")
        {
            try
            {
                return NetClientManager.sGet().easyGetDouble(key, location);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Maps each mirrored name to its mirror object. It is empty until Initialize runs and is
        /// written only by the two Mirror helpers, through indexer assignment.
        /// </summary>
        private readonly Dictionary<ParameterName, Parameter> parameters = new Dictionary<ParameterName, Parameter>();


        /// <summary>
        /// Create a simulator interface parameter mirroring a variable from the model.
        /// </summary>
        private void MirrorModelParam(string listName, ParameterName paramName)
        {
            // The server variable is named by the enum member's text, so ParameterName.RespRate
            // asks for "RespRate". Indexer assignment replaces any earlier entry for the same name
            // instead of throwing.
            parameters[paramName] = ParameterMaker.sGet().createServerMirrorParameter(listName, paramName.ToString(), ParameterType.VARIABLE);
        }

        /// <summary>
        /// Create a simulator interface parameter mirroring a variable from the doc.
        /// </summary>
        private void MirrorDocParam(string listName, ParameterName paramName)
        {
            // Same as MirrorModelParam except that it requests DOC_VARIABLE. The helper a name is
            // registered with fixes its type for the whole session.
            parameters[paramName] = ParameterMaker.sGet().createServerMirrorParameter(listName, paramName.ToString(), ParameterType.DOC_VARIABLE);
        }

        /// <summary>
        /// Create a doc-parameter mirror if possible, reporting any failure as a warning.
        /// </summary>
        private void TryMirrorDocParam(string listName, ParameterName paramName)
        {
            // The try wraps a single name, so one failure is reported and skipped without
            // affecting the next call. The failed name gets no dictionary entry.
            try
            {
                MirrorDocParam(listName, paramName);
            }
            catch (Exception exception)
            {
                ClientWarningManager.get().reportException(exception);
            }
        }

        /// <summary>
        /// Forwards the listener to the typed AddValueListener of eight mirror types. A float doc
        /// value, which ReadDouble accepts, has no branch here and lands in the default throw.
        /// </summary>
        private void AddValueListener(ParameterName paramName, PropertyChangedEventHandler listener)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            // Pattern cases are evaluated in order, each binding the typed mirror needed for its
            // AddValueListener overload.
            switch (param)
            {
                case ParameterDocValue<int> valueParam:
                    valueParam.AddValueListener(listener);
                    break;
                case ParameterDocValue<bool> valueParam:
                    valueParam.AddValueListener(listener);
                    break;
                case ParameterDocValue<string> valueParam:
                    valueParam.AddValueListener(listener);
                    break;
                case ParameterDocEventBool valueParam:
                    valueParam.AddValueListener(listener);
                    break;
                case ParameterDocValue<double> valueParam:
                    valueParam.AddValueListener(listener);
                    break;
                case ParameterVariableInteger valueParam:
                    valueParam.AddValueListener(listener);
                    break;
                case ParameterVariableDouble doubleParam:
                    doubleParam.AddValueListener(listener);
                    break;
                case ParameterVariableEnum valueParam:
                    valueParam.AddValueListener(listener);
                    break;
                default:
                    throw new NotImplementedException($"Parameter type not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// Only ParameterDocEvent accepts event listeners, the same type that TriggerEvent can
        /// fire.
        /// </summary>
        private void AddEventListener(ParameterName paramName, PropertyChangedEventHandler listener)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            switch (param)
            {
                case ParameterDocEvent eventParam:
                    eventParam.AddEventListener(listener);
                    break;
                default:
                    throw new NotImplementedException($"Parameter type not implemented for {paramName}: {param.GetType().Name}");
            }
        }

        /// <summary>
        /// Any ParameterDoc can report enabled changes, the same type whose Enabled flag IsEnabled
        /// reads.
        /// </summary>
        private void AddEnabledListener(ParameterName paramName, PropertyChangedEventHandler listener)
        {
            var param = parameters[paramName] ?? throw new UnknownParameterException(paramName);

            switch (param)
            {
                case ParameterDoc doc:
                    doc.AddEnabledListener(listener);
                    break;
                default:
                    throw new NotImplementedException($"Enabled listener not implemented for {paramName}: {param.GetType().Name}");
            }
        }

    }
}
