/*
 * Translates a pulse site taken from AllResponsesEnum into the matching SimulatorApi
 * ParameterName, so code holding a response identifier can address the corresponding simulator
 * parameter. The lookup keeps no state, so the same input always yields the same name, and it
 * accepts only the twelve pulse sites.
 */
using System;
using SimulatorApi;
using static Zalrevel.ScenarioFileLib.Enumerations;

namespace SimulatorService.Circulation
{
	public static class CirculationHelpers
	{
        /// <summary>
        /// Gets the name of the pulse param from all responses enum.
        /// </summary>
        /// <param name="pulseId">The pulse identifier.</param>
        /// <exception cref="NotSupportedException"></exception>
        public static ParameterName GetPulseParamNameFromAllResponsesEnum(AllResponsesEnum pulseId)
        {
            // Each case pairs enum members with identical names, for example
            // AllResponsesEnum.PulseNeck gives ParameterName.PulseNeck. PulseEventArgs.getPulse
            // switches over the same twelve sites, so a new site must be added to both.
            switch (pulseId)
            {
                case AllResponsesEnum.PulseCentral:
                    return ParameterName.PulseCentral;
                case AllResponsesEnum.PulseRightLeg:
                    return ParameterName.PulseRightLeg;
                case AllResponsesEnum.PulseRightFoot:
                    return ParameterName.PulseRightFoot;
                case AllResponsesEnum.PulseLeftLeg:
                    return ParameterName.PulseLeftLeg;
                case AllResponsesEnum.PulseLeftFoot:
                    return ParameterName.PulseLeftFoot;
                case AllResponsesEnum.PulseRightArm:
                    return ParameterName.PulseRightArm;
                case AllResponsesEnum.PulseRightHand:
                    return ParameterName.PulseRightHand;
                case AllResponsesEnum.PulseLeftArm:
                    return ParameterName.PulseLeftArm;
                case AllResponsesEnum.PulseLeftHand:
                    return ParameterName.PulseLeftHand;
                case AllResponsesEnum.PulseNeck:
                    return ParameterName.PulseNeck;
                case AllResponsesEnum.PulseFemoral:
                    return ParameterName.PulseFemoral;
                case AllResponsesEnum.PulseUmbilical:
                    return ParameterName.PulseUmbilical;
                // Any response value that is not one of the twelve pulse sites ends here and
                // throws.
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
