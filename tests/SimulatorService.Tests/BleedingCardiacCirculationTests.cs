/*
 * Checks BleedingService, CardiacService and CirculationService against the shared Sim.Parameters
 * store. Setters and parameter writes must come back as the services' events, carrying the written
 * values, and service actions must fire their event parameters. Tests that rely on an initial
 * value write it before the service starts. Handlers are attached before the action they watch.
 */
using System.Collections.Generic;
using NetParamLibCS;
using SimulatorApi;
using SimulatorService.EventArgTypes;
using Xunit;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace SimulatorService.Tests
{
    public class BleedingServiceTests
    {
        private readonly ISimulatorParameters p = Sim.Parameters;

        [Fact]
        public void SetBleedingValuesReachesBleedingChangedAsSnapshot()
        {
            var service = new BleedingService();
            service.Initialize();
            BleedingEventArgs last = null;
            service.BleedingChanged += (sender, args) => last = args;

            // Named arguments keep the two port values and the two venous flags apart. The event
            // args must carry each one as passed, with the tank volume showing up as
            // FilledBloodInTankMl.
            service.SetBleedingValues(lowerPortValue: 40, upperPortValue: 70, lowerPortIsVenous: false,
                upperPortIsVenous: true, bloodTankStartVolumeMl: 900);

            Assert.Equal(40, last.LowerPortValue);
            Assert.Equal(70, last.UpperPortValue);
            Assert.False(last.LowerPortIsVenous);
            Assert.True(last.UpperPortIsVenous);
            Assert.Equal(900, last.FilledBloodInTankMl);
        }

        [Fact]
        public void InitializeRaisesBleedingChangedOnceWithTheInitialValue()
        {
            p.Write(ParameterName.BleedingUterusBleedingMlPerMinute, 25);
            var service = new BleedingService();
            var seen = new List<int>();
            service.BleedingChanged += (sender, args) => seen.Add(args.UterusBleedingMlPerMin);

            // The handler is attached before Initialize, so it sees the initial 25. Initialize
            // runs twice but the list gets one entry, which shows the second call does not raise
            // the event again.
            service.Initialize();
            service.Initialize();

            Assert.Equal(new[] { 25 }, seen);
        }

        [Fact]
        public void ResetBloodVolumeFiresItsEvent()
        {
            int fired = 0;
            // An EventChanged listener on the store counts the trigger that ResetBloodVolume
            // sends; exactly one trigger is expected.
            p.Subscribe(ParameterName.ResetBloodVolume, (s, e) => fired++, EventType.EventChanged);

            new BleedingService().ResetBloodVolume();

            Assert.Equal(1, fired);
        }

        [Fact]
        public void ModelRegionChangeRaisesModelModeBleedingChanged()
        {
            var service = new BleedingService();
            service.Initialize();
            ModelModeBleedingEventArgs last = null;
            service.ModelModeBleedingChanged += args => last = args;

            // The model sets the region's type on the server; the rate is written through the API.
            var model = (ParameterVariableEnum)ParameterMaker.sGet().createServerMirrorParameter("CL", ParameterName.FemurBleedingType.ToString(), ParameterType.VARIABLE);
            // Type value 2 shows up as the name arterial in the event. The written rate of 120.0
            // arrives as 2.0, so RatePerMinute is converted from the written value, not copied.
            model.paramValue = 2;
            p.Write(ParameterName.FemurBleedingRateResult, 120.0);

            Assert.Equal("arterial", last.Femur.BleedingType);
            Assert.Equal(2.0, last.Femur.RatePerMinute);
        }
    }

    public class CardiacServiceTests
    {
        private readonly ISimulatorParameters p = Sim.Parameters;

        [Fact]
        public void PacingEnabledChangedCarriesTheThreshold()
        {
            var service = new CardiacService();
            service.SubscribeAfterGUIInitialization();
            (bool, int)? seen = null;
            service.PacingEnabledChanged += (enabled, threshold) => seen = (enabled, threshold);

            // The threshold is set before pacing is enabled, so the PacingEnabledChanged raised by
            // enabling already carries 35.
            service.PacingThresholdMilliAmp = 35;
            service.PacingEnabled = true;

            Assert.Equal((true, 35), seen);
        }

        [Fact]
        public void SwapEcgAndExtraSystoleFireTheirEvents()
        {
            var fired = new List<string>();
            p.Subscribe(ParameterName.Paroxysmal, (s, e) => fired.Add("Paroxysmal"), EventType.EventChanged);
            p.Subscribe(ParameterName.Extrasystole, (s, e) => fired.Add("Extrasystole"), EventType.EventChanged);
            var service = new CardiacService();

            // The order of the expected list ties SwapECG to Paroxysmal and PerformExtraSystole to
            // Extrasystole, in call order.
            service.SwapECG();
            service.PerformExtraSystole();

            Assert.Equal(new[] { "Paroxysmal", "Extrasystole" }, fired);
        }
    }

    public class CirculationServiceTests
    {
        private readonly ISimulatorParameters p = Sim.Parameters;

        [Theory]
        [InlineData("Central")]
        [InlineData("Neck")]
        [InlineData("Femoral")]
        [InlineData("LeftLeg")]
        [InlineData("RightLeg")]
        [InlineData("LeftFoot")]
        [InlineData("RightFoot")]
        [InlineData("LeftArm")]
        [InlineData("RightArm")]
        [InlineData("LeftHand")]
        [InlineData("RightHand")]
        [InlineData("Umbilical")]
        public void SetPulseReachesPulsesChangedForItsSite(string site)
        {
            var service = new CirculationService();
            service.Initialize();
            PulseEventArgs raw = null;
            service.PulsesChanged += (sender, r, adjusted) => raw = r;
            // The method and the enum member are looked up by name. Renaming a SetPulse method or
            // a Pulse member therefore breaks this test at run time, not the build.
            var set = typeof(CirculationService).GetMethod("SetPulse" + site);
            var id = System.Enum.Parse<AllResponsesEnum>("Pulse" + site);

            // Two different values per site make sure the event reflects each set, not a value
            // left over from an earlier one.
            foreach (var value in new[] { PulseEnum.Weak, PulseEnum.Strong })
            {
                set.Invoke(service, new object[] { value });
                // The first handler argument holds the raw pulses; the adjusted argument is not
                // checked here.
                Assert.Equal(value, raw.getPulse(id));
            }
        }

        [Fact]
        public void EmptyPulseReadsAsNormal()
        {
            var service = new CirculationService();

            // An empty pulse text is not an error: PulseNeckEnum reads it as Normal.
            p.Write(ParameterName.PulseNeck, "");

            Assert.Equal(PulseEnum.Normal, service.PulseNeckEnum);
        }

        [Fact]
        public void CapillaryRefillValuesReachCapillaryRefillChanged()
        {
            var service = new CirculationService();
            service.Initialize();
            CapillaryRefillTimeEventArgs last = null;
            service.CapillaryRefillChanged += (sender, args) => last = args;

            // Three separate setters are called, and the last event raised carries all three
            // values together.
            service.SetCapillaryRefillTimeEnabled(true);
            service.SetCapillaryRefillTimeSternum(3.5);
            service.SetCapillaryRefillTimeLeftHand(4.5);

            Assert.True(last.IsEnabled);
            Assert.Equal(3.5, last.CapillaryRefillTimeSternum);
            Assert.Equal(4.5, last.CapillaryRefillTimeLeftHand);
        }
    }
}
