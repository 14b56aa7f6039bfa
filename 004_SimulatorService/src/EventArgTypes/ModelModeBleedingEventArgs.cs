/*
 * Bundles one bleeding snapshot per body location into a single event argument. Each of the twelve
 * locations is a nested BleedingLocation holding a type string and a rate, and the outer
 * constructor only stores what it is given, so every property is fixed once the object exists.
 */
using System;

namespace SimulatorService.EventArgTypes
{
    public class ModelModeBleedingEventArgs : EventArgs
    {
        public class BleedingLocation
        {
            public string BleedingType { get; }
            public double RateResult { get; }
            /// <summary>
            /// Divides the stored rate by 60 on each read, so a RateResult of 90 gives 1.5; both
            /// values are double, so nothing is rounded.
            /// </summary>
            public double RatePerMinute => RateResult / 60;

            public BleedingLocation(string bleedingType, double rateResult)
            {
                // A null type is replaced by "none", so readers can compare BleedingType without a
                // null check; the rate is kept exactly as passed.
                BleedingType = bleedingType ?? "none";
                RateResult = rateResult;
            }
        }

        public BleedingLocation Thorax { get; }
        public BleedingLocation Neck { get; }
        public BleedingLocation Head { get; }
        public BleedingLocation UpperArm { get; }
        public BleedingLocation LowerArm { get; }
        public BleedingLocation Hand { get; }
        public BleedingLocation Pelvis { get; }
        public BleedingLocation Femur { get; }
        public BleedingLocation LowerLeg { get; }
        public BleedingLocation Foot { get; }
        public BleedingLocation Abdomen { get; }
        public BleedingLocation Retroperitoneal { get; }

        /// <summary>
        /// The arguments are not checked, so a null BleedingLocation passed here leaves that
        /// property null.
        /// </summary>
        public ModelModeBleedingEventArgs(
            BleedingLocation thorax,
            BleedingLocation neck,
            BleedingLocation head,
            BleedingLocation upperArm,
            BleedingLocation lowerArm,
            BleedingLocation hand,
            BleedingLocation pelvis,
            BleedingLocation femur,
            BleedingLocation lowerLeg,
            BleedingLocation foot,
            BleedingLocation abdomen,
            BleedingLocation retroperitoneal)
        {
            Thorax = thorax;
            Neck = neck;
            Head = head;
            UpperArm = upperArm;
            LowerArm = lowerArm;
            Hand = hand;
            Pelvis = pelvis;
            Femur = femur;
            LowerLeg = lowerLeg;
            Foot = foot;
            Abdomen = abdomen;
            Retroperitoneal = retroperitoneal;
        }
    }
}
