// Example of 003 and 004: initializes SimulatorApi.Parameters on the stand-in parameter server,
// sets a few values through the services and prints the events they raise.
using System;
using SimulatorService;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace ServicesExample
{
    public static class Program
    {
        public static void Main()
        {
            // Runs before any service below is created, so every service is built after the shared
            // parameters are set up.
            SimulatorApi.SimulatorApi.Parameters.Initialize();

            var bleeding = new BleedingService();
            // Each handler is attached before its service's first call, so any event that those
            // calls raise is printed.
            bleeding.BleedingChanged += (sender, e) =>
                Console.WriteLine($"BleedingChanged: lower port {e.LowerPortValue}% {(e.LowerPortIsVenous ? "venous" : "arterial")}, tank {e.FilledBloodInTankMl} ml");
            bleeding.Initialize();
            // Named arguments set the lower port to 40 with venous flow and start the tank at 900
            // ml; the handler prints the port value as a percentage and the tank in ml.
            bleeding.SetBleedingValues(lowerPortValue: 40, lowerPortIsVenous: true, bloodTankStartVolumeMl: 900);

            var circulation = new CirculationService();
            // The handler receives both raw and adjusted pulses but prints only the raw central
            // and neck values.
            circulation.PulsesChanged += (sender, raw, adjusted) =>
                Console.WriteLine($"PulsesChanged: central {raw.PulseCentral}, neck {raw.PulseNeck}");
            circulation.Initialize();
            circulation.SetPulseCentral(PulseEnum.Strong);
            circulation.SetPulseNeck(PulseEnum.Weak);

            var cardiac = new CardiacService();
            cardiac.PacingEnabledChanged += (enabled, threshold) =>
                Console.WriteLine($"PacingEnabledChanged: {enabled}, threshold {threshold} mA");
            // The cardiac service is started through SubscribeAfterGUIInitialization rather than
            // an Initialize method.
            cardiac.SubscribeAfterGUIInitialization();
            // The threshold is set before pacing is enabled, so a PacingEnabledChanged raised by
            // enabling can report 60 mA.
            cardiac.PacingThresholdMilliAmp = 60;
            cardiac.PacingEnabled = true;

            var convulsion = new ConvulsionService();
            convulsion.ConvulsionTypeChanged += type => Console.WriteLine($"ConvulsionTypeChanged: {type}");
            convulsion.Initialize();
            convulsion.SetConvulsionType(ConvulsionTypeEnum.Tonic);

            var uterus = new UterusService();
            uterus.UterusChanged += e => Console.WriteLine($"UterusChanged: massage response {e.UterusMassageResponse}, tone {e.UterusTone}");
            uterus.Initialize();
            uterus.SetUterusTone(80);
        }
    }
}
