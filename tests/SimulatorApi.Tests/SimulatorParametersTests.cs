/*
 * Checks the parameter store behind SimulatorApi.Parameters: typed writes that read back, enum
 * values that read as names, value and event listeners, parameters the store doesn't know, and
 * profile settings. xUnit builds a new instance for each test, so the constructor's Reset and
 * Initialize give every test a freshly filled store. The test for unknown parameters resets again
 * and skips Initialize to get an empty store.
 */
using System;
using System.ComponentModel;
using NetParamLibCS;
using Xunit;
using Api = SimulatorApi.SimulatorApi;

namespace SimulatorApi.Tests
{
    public class SimulatorParametersTests
    {
        private readonly ISimulatorParameters parameters;

        public SimulatorParametersTests()
        {
            // Reset comes before Parameters is read, so the field refers to the store made by this
            // reset and not to one an earlier test wrote to.
            Api.Reset();
            parameters = Api.Parameters;
            parameters.Initialize();
        }

        [Fact]
        public void WrittenValuesReadBack()
        {
            // Each value type (string, int, bool, double) goes to its own key, and each read below
            // uses the reader for the type written: ShocksForLife takes an int and
            // TorsoMotionPercent a double.
            parameters.Write(ParameterName.RunningText, "Sinus rhythm");
            parameters.Write(ParameterName.Metronome, 7);
            parameters.Write(ParameterName.PacingEnabled, true);
            parameters.Write(ParameterName.CapillaryRefillTimeSternumSeconds, 2.5);
            parameters.Write(ParameterName.ShocksForLife, 3);
            parameters.Write(ParameterName.TorsoMotionPercent, 40.0);

            Assert.Equal("Sinus rhythm", parameters.ReadString(ParameterName.RunningText));
            Assert.Equal(7, parameters.ReadInt(ParameterName.Metronome));
            Assert.True(parameters.ReadBool(ParameterName.PacingEnabled));
            Assert.Equal(2.5, parameters.ReadDouble(ParameterName.CapillaryRefillTimeSternumSeconds));
            Assert.Equal(3, parameters.ReadInt(ParameterName.ShocksForLife));
            Assert.Equal(40.0, parameters.ReadDouble(ParameterName.TorsoMotionPercent));
        }

        [Theory]
        [InlineData(1, "venous")]
        [InlineData(7, "7")]
        [InlineData(-1, "-1")]
        public void ReadEnumNameGivesTheNameOrTheNumber(int value, string expected)
        {
            // The model sets the variable on the server; any mirror of it sees the value.
            var model = (ParameterVariableEnum)ParameterMaker.sGet().createServerMirrorParameter("CL", ParameterName.ThoraxBleedingType.ToString(), ParameterType.VARIABLE);
            // Setting the value on the model's mirror is enough for the API to see it. Value 1 has
            // the name venous, while 7 and -1 have no name and come back as their number in text.
            model.paramValue = value;

            Assert.Equal(expected, parameters.ReadEnumName(ParameterName.ThoraxBleedingType));
        }

        [Fact]
        public void ValueListenerFiresOnWrite()
        {
            int calls = 0;
            parameters.Subscribe(ParameterName.AlarmVolume, (s, e) => calls++);

            // A count of exactly 1 shows that one write raises the value listener once.
            parameters.Write(ParameterName.AlarmVolume, 5);

            Assert.Equal(1, calls);
        }

        [Fact]
        public void SendInitialValueFiresOnceAtOnce()
        {
            parameters.Write(ParameterName.BleedingUterusBleedingMlPerMinute, 12);
            var values = new System.Collections.Generic.List<int>();

            // With sendInitialValue the listener runs inside Subscribe itself and reads the 12
            // written above. No write follows, so the list holds that single entry.
            parameters.Subscribe(ParameterName.BleedingUterusBleedingMlPerMinute, (s, e) => values.Add(parameters.ReadInt(ParameterName.BleedingUterusBleedingMlPerMinute)), sendInitialValue: true);

            Assert.Equal(new[] { 12 }, values);
        }

        [Fact]
        public void TriggerEventReachesEventListener()
        {
            int calls = 0;
            parameters.Subscribe(ParameterName.Paroxysmal, (s, e) => calls++, EventType.EventChanged);

            parameters.TriggerEvent(ParameterName.Paroxysmal);

            Assert.Equal(1, calls);
        }

        [Fact]
        public void TriggerEventOfAValueParameterThrows()
        {
            // Only event parameters can be triggered; triggering a value parameter such as
            // AlarmVolume throws NotImplementedException.
            Assert.Throws<NotImplementedException>(() => parameters.TriggerEvent(ParameterName.AlarmVolume));
        }

        [Fact]
        public void UnknownParameters()
        {
            Api.Reset();
            var empty = Api.Parameters;
            PropertyChangedEventHandler listener = (s, e) => { };

            // Without Initialize the store knows no parameter. Subscribing throws
            // UnknownParameterException unless ignoreUnknownParameter is set, and the unknown key
            // then reads as null and as not enabled.
            Assert.Throws<UnknownParameterException>(() => empty.Subscribe(ParameterName.AlarmVolume, listener));
            empty.Subscribe(ParameterName.AlarmVolume, listener, ignoreUnknownParameter: true);
            Assert.True(empty.IsNull(ParameterName.AlarmVolume));
            Assert.False(empty.IsEnabled(ParameterName.AlarmVolume));
        }

        [Theory]
        [InlineData("pauseAlarmsTimeout", 120)]
        [InlineData("noSuchSetting", 0)]
        public void GetIntReadsProfileSettings(string key, int expected)
        {
            // A known key returns its stored setting. A key with no setting gives 0 and does not
            // throw.
            Assert.Equal(expected, Api.ProfileSettings.GetInt(key));
        }
    }
}
