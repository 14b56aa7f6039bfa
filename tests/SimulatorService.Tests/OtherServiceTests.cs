/*
 * Checks ConvulsionService, MiscService, MonitorButtonsService and UterusService through the
 * shared Sim.Parameters store. Each test first writes the parameters its service reads, so values
 * left by earlier tests don't matter. It then calls service setters or button handlers and checks
 * both the parameters written back and the events raised. ConvulsionService's static helpers are
 * checked for each manikin type. One test builds an empty store by reflection to reach the case
 * where a parameter is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SimulatorApi;
using SimulatorService.EventArgTypes;
using Xunit;
using Zalrevel.ManikinCapabilitiesLib.Enumerations;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace SimulatorService.Tests
{
    public class ConvulsionServiceTests
    {
        private readonly ISimulatorParameters p = Sim.Parameters;

        [Fact]
        public void EyeSeizureOnClosesLidsAndBlinksFastAndOffRestores()
        {
            // Open lids and a blink value of 2 are written first, so the test can check that
            // turning the seizure off brings them back.
            p.Write(ParameterName.EyelidStatus, "Open");
            p.Write(ParameterName.BlinkingFrequenzy, 2);
            var service = new ConvulsionService();
            service.Initialize();
            var seen = new List<bool>();
            service.IsEyeSeizureActiveChanged += active => seen.Add(active);

            // While the seizure is active the test expects closed lids and a blink value of 4.
            // After it is turned off, the earlier Open and 2 come back.
            service.SetIsEyeSeizureActive(true);
            Assert.Equal("Closed", p.ReadString(ParameterName.EyelidStatus));
            Assert.Equal(4, p.ReadInt(ParameterName.BlinkingFrequenzy));
            Assert.True(service.IsEyeSeizureActive);

            service.SetIsEyeSeizureActive(false);
            Assert.Equal("Open", p.ReadString(ParameterName.EyelidStatus));
            Assert.Equal(2, p.ReadInt(ParameterName.BlinkingFrequenzy));
            // The event may fire more than once, so the test only requires a true somewhere and a
            // false as the last entry.
            Assert.Contains(true, seen);
            Assert.False(seen[seen.Count - 1]);
        }

        [Fact]
        public void ConvulsionTypeAndMuscleToneRoundTrip()
        {
            var service = new ConvulsionService();
            service.Initialize();
            ConvulsionTypeEnum? type = null;
            MuscleToneTypeEnum? tone = null;
            service.ConvulsionTypeChanged += t => type = t;
            service.MuscleToneTypeChanged += t => tone = t;

            // Each setter raises its own event with the value set, and ConvulsionType reads back
            // the value that was set.
            service.SetConvulsionType(ConvulsionTypeEnum.Clonic);
            service.SetMuscleToneType(MuscleToneTypeEnum.Stiff);

            Assert.Equal(ConvulsionTypeEnum.Clonic, type);
            Assert.Equal(MuscleToneTypeEnum.Stiff, tone);
            Assert.Equal(ConvulsionTypeEnum.Clonic, service.ConvulsionType);
        }
        [Theory]
        [InlineData(ManikinNameEnum.MR2HR, true)]
        [InlineData(ManikinNameEnum.MR3CA, false)]
        [InlineData(ManikinNameEnum.SKILLREPORTERHR, false)]
        public void EyeSeizureIsAvailableOnlyWithFastBlinkingAndClosedLids(ManikinNameEnum manikin, bool expected)
        {
            // Availability depends on the manikin type alone; of these three types, only MR2HR has
            // the eye seizure.
            Assert.Equal(expected, ConvulsionService.GetIsEyeSeizureAvailable(manikin));
        }

        [Fact]
        public void TorsoMotionChoicesMapToTheirPercent()
        {
            var values = ConvulsionService.GetSupportedTorsoMotionValues(ManikinNameEnum.MR2HR);

            // The keys are the choice names and the values their torso motion percent, in this
            // order: None 0, Mild 30, Strong 100.
            Assert.Equal(new[] { ("None", 0), ("Mild", 30), ("Strong", 100) }, values.Select(v => (v.Key, v.Value)));
        }
    }

    public class MiscServiceTests
    {
        [Fact]
        public void FontanelleAndLiverChangesRaiseTheirEvents()
        {
            // Both flags start false, so setting them true is a change that raises both events.
            Sim.Parameters.Write(ParameterName.FontanelleIsFull, false);
            Sim.Parameters.Write(ParameterName.EnlargedLiver, false);
            var service = new MiscService();
            service.Initialize();
            bool? fontanelle = null, liver = null;
            service.FontanelleChanged += v => fontanelle = v;
            service.EnlargedLiverChanged += v => liver = v;

            service.SetFontanelleIsFull(true);
            service.SetEnlargedLiver(true);

            Assert.True(fontanelle);
            Assert.True(liver);
        }
    }

    public class MonitorButtonsServiceTests
    {
        private readonly ISimulatorParameters p = Sim.Parameters;

        [Fact]
        public void FirstSensorClickSwitchesOnAndAttachesLaterClicksToggle()
        {
            // Start state for the first-click path: the monitor value is 0 and the sensor is off.
            p.Write(ParameterName.AbpOn, 0);
            p.Write(ParameterName.AbpSensor, false);
            var service = new MonitorButtonsService();
            service.Initialize();

            // The first click with the monitor off switches it on, so AbpOn becomes 1, and it also
            // attaches the sensor.
            service.HandleSensorButtonClick("ABP");
            Assert.Equal(1, p.ReadInt(ParameterName.AbpOn));
            Assert.True(p.ReadBool(ParameterName.AbpSensor));

            // Later clicks leave AbpOn at 1 and only toggle the sensor: off here, then on again on
            // the third click.
            service.HandleSensorButtonClick("ABP");
            Assert.Equal(1, p.ReadInt(ParameterName.AbpOn));
            Assert.False(p.ReadBool(ParameterName.AbpSensor));

            service.HandleSensorButtonClick("ABP");
            Assert.True(p.ReadBool(ParameterName.AbpSensor));
        }

        [Fact]
        public void Spo2ClickWithTheProbeAttachedDetachesIt()
        {
            // SpO2 is on and the probe is attached while the GUI attach value is 0. In this state
            // a click detaches the probe and leaves IsSpo2Checked false.
            p.Write(ParameterName.Spo2On, 1);
            p.Write(ParameterName.Spo2SensorAttachGui, 0);
            p.Write(ParameterName.Spo2ProbeAttached, true);
            var service = new MonitorButtonsService();
            service.Initialize();

            service.HandleSensorButtonClick("SpO2");

            Assert.False(p.ReadBool(ParameterName.Spo2ProbeAttached));
            Assert.False(service.IsSpo2Checked);
        }

        [Fact]
        public void NibpClickAttachesAndStartsThenEndsTheMeasurement()
        {
            p.Write(ParameterName.AttachNibpCuff, false);
            p.Write(ParameterName.NbpOn, 0);
            p.Write(ParameterName.NbpMeasuring, 0);
            p.Write(ParameterName.NbpStat, 0);
            p.Write(ParameterName.NbpEndMeasuring, 0);
            var service = new MonitorButtonsService();

            // The first click, with no cuff and every NBP value at 0, attaches the cuff, turns NBP
            // on and starts measuring, leaving end measuring at 0. The second click sets
            // NbpEndMeasuring to 1.
            service.HandleNbpClick();
            Assert.True(p.ReadBool(ParameterName.AttachNibpCuff));
            Assert.Equal(1, p.ReadInt(ParameterName.NbpOn));
            Assert.Equal(1, p.ReadInt(ParameterName.NbpMeasuring));
            Assert.Equal(0, p.ReadInt(ParameterName.NbpEndMeasuring));

            service.HandleNbpClick();
            Assert.Equal(1, p.ReadInt(ParameterName.NbpEndMeasuring));
        }

        [Fact]
        public void LayoutTextGivesSensorTagsAndDefibFlag()
        {
            var service = new MonitorButtonsService();
            service.Initialize();
            List<string> sensors = null;
            bool? defib = null;
            service.MonitorLayoutChanged += (list, isDefib) => { sensors = list; defib = isDefib; };

            // Traced against the expected result: the two waveform lines and the numeric line give
            // ECG, CO2 and Tperi in line order, with Primary ECG Lead shortened to ECG. The bare
            // nbp line gives NBP, WaveformDefibLayout sets the defib flag, and the label line adds
            // no sensor.
            p.Write(ParameterName.SapsDialogLayoutAsText,
                "waveForm1\tPrimary ECG Lead\nwaveForm2\tCO2\nnumeric1\tTperi\nnbp\nWaveformDefibLayout\nlabel\tHR");

            Assert.Equal(new[] { "ECG", "CO2", "Tperi", "NBP" }, sensors);
            Assert.True(defib);
            Assert.True(service.IsDefibMonitor);
        }

        [Fact]
        public void AlarmActionsAreIgnoredWhilePaused()
        {
            p.Write(ParameterName.AlarmsOn, 1);
            p.Write(ParameterName.AlarmsSilenced, 0);
            p.Write(ParameterName.PopupsOnPMControl, 0);
            var service = new MonitorButtonsService();
            service.Initialize();
            var paused = new List<bool>();
            service.AlarmsOnChanged += isPaused => paused.Add(isPaused);

            // While PauseSimulation is true, all three actions leave their parameters unchanged
            // and raise no event.
            p.Write(ParameterName.PauseSimulation, true);
            service.ToggleAlarmPause();
            service.ToggleAlarmSilence();
            service.ClosePmPopups();
            Assert.Equal(1, p.ReadInt(ParameterName.AlarmsOn));
            Assert.Equal(0, p.ReadInt(ParameterName.AlarmsSilenced));
            Assert.Equal(0, p.ReadInt(ParameterName.PopupsOnPMControl));
            Assert.Empty(paused);

            p.Write(ParameterName.PauseSimulation, false);
            // After the pause ends, the toggle changes AlarmsOn from 1 to 0, and AlarmsOnChanged
            // reports true, meaning the alarms are paused.
            service.ToggleAlarmPause();
            Assert.Equal(0, p.ReadInt(ParameterName.AlarmsOn));
            Assert.Equal(new[] { true }, paused);
        }
    }

    public class UterusServiceTests
    {
        private readonly ISimulatorParameters p = Sim.Parameters;

        [Fact]
        public void MassageResponseRoundTripsThroughUterusChanged()
        {
            var service = new UterusService();
            service.Initialize();
            UterusEventArgs last = null;
            service.UterusChanged += args => last = args;

            // The setter writes the enum's name as text to the parameter and raises UterusChanged
            // with the same value.
            service.SetUterusMassageResponse(UterusMassageResponseEnum.Contracts);

            Assert.Equal(UterusMassageResponseEnum.Contracts, last.UterusMassageResponse);
            Assert.Equal("Contracts", p.ReadString(ParameterName.PregnantUterusMassageResponse));
        }

        [Fact]
        public void ToneReadsHundredWhenTheParameterIsNull()
        {
            // A store that was never initialized holds no parameters, so every one reads as null.
            var type = typeof(ISimulatorParameters).Assembly.GetType("SimulatorApi.SimulatorParameters");
            // Passing true lets Activator call a non-public constructor. The store built this way
            // goes to the UterusService constructor in place of Sim.Parameters.
            var empty = (ISimulatorParameters)Activator.CreateInstance(type, true);
            var service = new UterusService(empty);

            // With the tone parameters null, both tone properties fall back to 100.
            Assert.Equal(100, service.PregnantUterusTone);
            Assert.Equal(100, service.UterusActualTone);
        }
    }
}
