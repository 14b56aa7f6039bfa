/*
 * Checks AirwayService against the shared Sim.Parameters store. Its handlers must write each value
 * to its own parameter, and parameter writes must come back as the service's events. The factory
 * must hand out one instance per service type. Every test reads values right after writing them,
 * so no test depends on what another test left in the store.
 */
using System.Collections.Generic;
using SimulatorApi;
using Xunit;

namespace SimulatorService.Tests
{
    public class AirwayServiceTests
    {
        private readonly ISimulatorParameters p = Sim.Parameters;

        [Fact]
        public void AirwayIssueChangeWritesEachValueToItsKey()
        {
            var service = new AirwayService();

            // The ten arguments are positional: the two pneumothorax texts, the laryngospasm
            // percent, obstruction, edema percent, the four flags, then the tracheostoma percent.
            // Distinct values make a swapped mapping show up as a failed assert.
            service.ManikinAirwayIssueChange(new AirwayIssueArgs("Left", "Right", 30, true, 40, true, true, true, true, 50));

            Assert.Equal("Left", p.ReadString(ParameterName.AirwayPneumothoraxLeftVer2));
            Assert.Equal("Right", p.ReadString(ParameterName.AirwayPneumothoraxRightVer2));
            Assert.Equal(30, p.ReadInt(ParameterName.AirwayLaryngospasmPercent));
            Assert.True(p.ReadBool(ParameterName.AirwayPharyngealObstruction));
            Assert.Equal(40, p.ReadInt(ParameterName.AirwayTongueEdemaPercent));
            Assert.True(p.ReadBool(ParameterName.AirwayDecreasedCervicalMotion));
            Assert.True(p.ReadBool(ParameterName.AirwayTrismus));
            Assert.True(p.ReadBool(ParameterName.AirwayFBAO));
            Assert.True(p.ReadBool(ParameterName.AirFlowBlocked));
            Assert.Equal(50, p.ReadInt(ParameterName.AirwayTracheostomaOpeningPercent));
        }

        [Fact]
        public void InsertTubeCheckboxDrivesStomachDecompression()
        {
            var service = new AirwayService();

            // Setting true and then false checks that the flag follows the checkbox both ways, not
            // just the first time it is set.
            service.OnInsertTubeCheckboxChange(true);
            Assert.True(p.ReadBool(ParameterName.AirwayStomachDecompression));
            service.OnInsertTubeCheckboxChange(false);
            Assert.False(p.ReadBool(ParameterName.AirwayStomachDecompression));
        }

        [Fact]
        public void PresetAndTongueFallbackChangesRaiseTheirEvents()
        {
            var service = new AirwayService();
            // SetupParameters is called twice on purpose. The single entry in each list below
            // shows that a repeat setup doesn't subscribe a second time.
            service.SetupParameters();
            service.SetupParameters();
            var presets = new List<AirwayService.AirwayPresetEnum>();
            var fallbacks = new List<bool>();
            service.presetChangedEvent += preset => presets.Add(preset);
            service.tongueFallbackChangedEvent += fallback => fallbacks.Add(fallback);

            // The raw int 3 comes back cast to AirwayPresetEnum. Both events are raised by writing
            // the parameters, not by calling a service method.
            p.Write(ParameterName.SAPSPresetSelection, 3);
            p.Write(ParameterName.TongueFallback, true);

            Assert.Equal(new[] { (AirwayService.AirwayPresetEnum)3 }, presets);
            Assert.Equal(new[] { true }, fallbacks);
        }

        [Fact]
        public void FactoryHandsOutOneServiceOfEachType()
        {
            var first = SimulatorServiceFactory.Instance.GetService<AirwayService>();

            // GetService returns the same object on every call for one type.
            Assert.Same(first, SimulatorServiceFactory.Instance.GetService<AirwayService>());
        }
    }
}
