/*
 * Carries one snapshot of pulse strength at twelve body sites as the payload of a pulse event. The
 * values are fixed at construction, either from PulseEnum values, from text parsed by
 * PulseEnumFromString, or all Strong through CreateDefaultPulseEventArgs. Consumers read a site
 * through its property or through getPulse, which selects the site by its AllResponsesEnum
 * identifier. That is the same key CirculationHelpers maps to a ParameterName, so one identifier
 * yields both the simulator parameter and its current strength.
 */
namespace SimulatorService.EventArgTypes
{
    using System;

    using static Zalrevel.ScenarioFileLib.Enumerations;

    /// <summary>
    /// Deriving from EventArgs lets an instance be the payload of a standard .NET event handler.
    /// </summary>
    public class PulseEventArgs : EventArgs
    {
        /// <summary>
        /// These backing fields are exposed through getters only, and the constructors are the only
        /// place they are assigned, so an instance does not change after it is raised.
        /// </summary>
        private PulseEnum pulseCentral;
        private PulseEnum pulseNeck;
        private PulseEnum pulseFemoral;
        private PulseEnum pulseLeftLeg;
        private PulseEnum pulseRightLeg;
        private PulseEnum pulseLeftFoot;
        private PulseEnum pulseRightFoot;
        private PulseEnum pulseLeftArm;
        private PulseEnum pulseRightArm;
        private PulseEnum pulseLeftHand;
        private PulseEnum pulseRightHand;
        private PulseEnum pulseUmbilical;

        /// <summary>
        /// Each of these properties returns its field unchanged, with no fallback or validation.
        /// </summary>
        public PulseEnum PulseCentral
        {
            get
            {
                return this.pulseCentral;
            }
        }

        public PulseEnum PulseNeck
        {
            get
            {
                return this.pulseNeck;
            }
        }

        public PulseEnum PulseFemoral
        {
            get
            {
                return this.pulseFemoral;
            }
        }

        public PulseEnum PulseLeftLeg
        {
            get
            {
                return this.pulseLeftLeg;
            }
        }

        public PulseEnum PulseRightLeg
        {
            get
            {
                return this.pulseRightLeg;
            }
        }

        public PulseEnum PulseLeftFoot
        {
            get
            {
                return this.pulseLeftFoot;
            }
        }

        public PulseEnum PulseRightFoot
        {
            get
            {
                return this.pulseRightFoot;
            }
        }

        public PulseEnum PulseLeftArm
        {
            get
            {
                return this.pulseLeftArm;
            }
        }

        public PulseEnum PulseRightArm
        {
            get
            {
                return this.pulseRightArm;
            }
        }

        public PulseEnum PulseLeftHand
        {
            get
            {
                return this.pulseLeftHand;
            }
        }

        public PulseEnum PulseRightHand
        {
            get
            {
                return this.pulseRightHand;
            }
        }

        /// <summary>
        /// Gets the Umbilical artery pulse strength.
        /// </summary>
        /// <value>The Umbilical artery pulse strength.</value>
        public PulseEnum PulseUmbilical
        {
            get
            {
                return this.pulseUmbilical;
            }
        }

        /// <summary>
        /// Initializes a new instance of the PulseEventArgs class.
        /// </summary>
        /// <param name="central">Heart</param>
        /// <param name="neck">Neck</param>
        /// <param name="femoral">Femoral</param>
        /// <param name="leftLeg">Left Leg</param>
        /// <param name="rightLeg">Right Leg</param>
        /// <param name="leftFoot">Left Foot</param>
        /// <param name="rightFoot">Right Foot</param>
        /// <param name="leftArm">Left Arm</param>
        /// <param name="rightArm">Right Arm</param>
        /// <param name="leftHand">Left Hand</param>
        /// <param name="rightHand">Right Hand</param>
        /// <param name="umbilical">Umbilical artery</param>
        public PulseEventArgs(PulseEnum central, PulseEnum neck, PulseEnum femoral,
                              PulseEnum leftLeg, PulseEnum rightLeg,
                              PulseEnum leftFoot, PulseEnum rightFoot,
                              PulseEnum leftArm, PulseEnum rightArm,
                              PulseEnum leftHand, PulseEnum rightHand,
                              PulseEnum umbilical)
        {
            // All twelve arguments are positional and of the same type, so every caller must match
            // this order: central, neck and femoral, then legs, feet, arms and hands with left
            // before right, then umbilical. The compiler will not catch a swapped pair.
            this.pulseCentral = central;
            this.pulseNeck = neck;
            this.pulseFemoral = femoral;
            this.pulseLeftLeg = leftLeg;
            this.pulseRightLeg = rightLeg;
            this.pulseLeftFoot = leftFoot;
            this.pulseRightFoot = rightFoot;
            this.pulseLeftArm = leftArm;
            this.pulseRightArm = rightArm;
            this.pulseLeftHand = leftHand;
            this.pulseRightHand = rightHand;
            this.pulseUmbilical = umbilical;
        }

        /// <summary>
        /// Same as the enum constructor, but each site's text goes through
        /// Enumerations.PulseEnumFromString; what it returns for null, empty or unknown text
        /// depends on that converter.
        /// </summary>
        public PulseEventArgs(string pulseCentral, string pulseNeck, string pulseFemoral,
                              string pulseLeftLeg, string pulseRightLeg,
                              string pulseLeftFoot, string pulseRightFoot,
                              string pulseLeftArm, string pulseRightArm,
                              string pulseLeftHand, string pulseRightHand,
                              string pulseUmbilical)
        {
            // Conversion runs site by site in declaration order. If the converter throws for any
            // one value, the whole construction fails and no instance is returned.
            this.pulseCentral = PulseEnumFromString(pulseCentral);
            this.pulseNeck = PulseEnumFromString(pulseNeck);
            this.pulseFemoral = PulseEnumFromString(pulseFemoral);
            this.pulseLeftLeg = PulseEnumFromString(pulseLeftLeg);
            this.pulseRightLeg = PulseEnumFromString(pulseRightLeg);
            this.pulseLeftFoot = PulseEnumFromString(pulseLeftFoot);
            this.pulseRightFoot = PulseEnumFromString(pulseRightFoot);
            this.pulseLeftArm = PulseEnumFromString(pulseLeftArm);
            this.pulseRightArm = PulseEnumFromString(pulseRightArm);
            this.pulseLeftHand = PulseEnumFromString(pulseLeftHand);
            this.pulseRightHand = PulseEnumFromString(pulseRightHand);
            this.pulseUmbilical = PulseEnumFromString(pulseUmbilical);
        }

        /// <summary>
        /// This method is used to create pulse EventArgs with Strong pulse for all locations
        /// </summary>
        /// <returns>PulseEventArgs with Strong pulse</returns>
        public static PulseEventArgs CreateDefaultPulseEventArgs()
        {
            // Passes twelve Strong arguments, one per site in the constructor's order. Each call
            // returns a fresh instance, so callers never share one.
            return new PulseEventArgs(PulseEnum.Strong, PulseEnum.Strong, PulseEnum.Strong,
                                      PulseEnum.Strong, PulseEnum.Strong,
                                      PulseEnum.Strong, PulseEnum.Strong,
                                      PulseEnum.Strong, PulseEnum.Strong,
                                      PulseEnum.Strong, PulseEnum.Strong,
                                      PulseEnum.Strong);
        }

        /// <summary>
        /// Looks up one site's strength by its AllResponsesEnum identifier, so callers can loop
        /// over response identifiers instead of naming each property.
        /// </summary>
        public PulseEnum getPulse(AllResponsesEnum pulseId)
        {
            // For example, AllResponsesEnum.PulseLeftHand returns the value stored from the
            // leftHand argument. The case set mirrors
            // CirculationHelpers.GetPulseParamNameFromAllResponsesEnum.
            switch (pulseId)
            {
                case AllResponsesEnum.PulseCentral:
                    return this.PulseCentral;
                case AllResponsesEnum.PulseRightLeg:
                    return this.PulseRightLeg;
                case AllResponsesEnum.PulseRightFoot:
                    return this.PulseRightFoot;
                case AllResponsesEnum.PulseLeftLeg:
                    return this.PulseLeftLeg;
                case AllResponsesEnum.PulseLeftFoot:
                    return this.PulseLeftFoot;
                case AllResponsesEnum.PulseRightArm:
                    return this.PulseRightArm;
                case AllResponsesEnum.PulseRightHand:
                    return this.PulseRightHand;
                case AllResponsesEnum.PulseLeftArm:
                    return this.PulseLeftArm;
                case AllResponsesEnum.PulseLeftHand:
                    return this.PulseLeftHand;
                case AllResponsesEnum.PulseNeck:
                    return this.PulseNeck;
                case AllResponsesEnum.PulseFemoral:
                    return this.PulseFemoral;
                case AllResponsesEnum.PulseUmbilical:
                    return this.PulseUmbilical;
                // Identifiers outside the twelve pulse sites, such as any non-pulse response,
                // throw here instead of getting a default strength.
                default:
                    throw new NotSupportedException();
            }
        }

    }
}
