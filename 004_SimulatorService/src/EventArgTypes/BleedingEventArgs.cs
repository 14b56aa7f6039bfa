using System;

namespace SimulatorService.EventArgTypes
{
    /// <summary>
    /// The event args for the bleeding event.
    /// </summary>
    public class BleedingEventArgs : EventArgs
    {
        /// <summary>
        /// Case-insensitive matching in BleedingTypeStringToIsVenous means "venous" and "VENOUS"
        /// also count as venous.
        /// </summary>
        public const string BLEEDING_TYPE_VENOUS = "Venous";
        public const string BLEEDING_TYPE_ARTERIAL = "Arterial";

        /// <summary>
        /// BleedingService LowerPortEnabled parameter value.
        /// </summary>
        private bool lowerPortEnabled;

        /// <summary>
        /// BleedingService UpperPortEnabled parameter value.
        /// </summary>
        private bool upperPortEnabled;

        /// <summary>
        /// BleedingService LowerPortValue parameter value.
        /// </summary>
        private int lowerPortValue;

        /// <summary>
        /// BleedingService UpperPortValue parameter value.
        /// </summary>
        private int upperPortValue;

        /// <summary>
        /// BleedingService LowerPortIsVenous parameter value.
        /// </summary>
        private bool lowerPortIsVenous;

        /// <summary>
        /// BleedingService UpperPortIsVenous parameter value.
        /// </summary>
        private bool upperPortIsVenous;

        /// <summary>
        /// BleedingService BloodFlow parameter value.
        /// </summary>
        private int bloodFlow;

        /// <summary>
        /// BleedingService HasBleeding parameter value.
        /// </summary>
        private bool hasBleeding;

        /// <summary>
        /// BleedingService UterusBleedingMlPerMin parameter value.
        /// </summary>
        private int uterusBleedingMlPerMin;

        /// <summary>
        /// BleedingService BloodLossMl parameter value.
        /// </summary>
        private int bloodLossMl;

        /// <summary>
        /// BleedingService BloodTankLossMl parameter value.
        /// </summary>
        private int bloodTankLossMl;

        /// <summary>
        /// BleedingService FilledBloodInTankMl parameter value.
        /// </summary>
        private int filledBloodInTankMl;

        /// <summary>
        /// The LowerPortEnabled parameter value.
        /// </summary>
        public bool LowerPortEnabled
        {
            get { return lowerPortEnabled; }
        }

        /// <summary>
        /// The UpperPortEnabled parameter value.
        /// </summary>
        public bool UpperPortEnabled
        {
            get { return upperPortEnabled; }
        }

        /// <summary>
        /// The LowerPortValue parameter value.
        /// </summary>
        public int LowerPortValue
        {
            get { return lowerPortValue; }
        }

        /// <summary>
        /// The UpperPortValue parameter value.
        /// </summary>
        public int UpperPortValue
        {
            get { return upperPortValue; }
        }

        /// <summary>
        /// The LowerPortIsVenous parameter value. 
        /// </summary>
        public bool LowerPortIsVenous
        {
            get { return lowerPortIsVenous; }
        }

        /// <summary>
        /// The UpperPortIsVenous parameter value.
        /// </summary>
        public bool UpperPortIsVenous
        {
            get { return upperPortIsVenous; }
        }

        /// <summary>
        /// The BloodFlow parameter value.
        /// </summary>
        public int BloodFlow
        {
            get { return bloodFlow; }
        }

        /// <summary>
        /// The HasBleeding parameter value.
        /// </summary>
        public bool HasBleeding
        {
            get { return hasBleeding; }
        }

        /// <summary>
        /// The UterusBleedingMlPerMin parameter value.
        /// </summary>
        public int UterusBleedingMlPerMin
        {
            get { return uterusBleedingMlPerMin; }
        }

        /// <summary>
        /// The BloodLossMl parameter value.
        /// </summary>
        public int BloodLossMl
        {
            get { return bloodLossMl; }
        }

        /// <summary>
        /// The BloodTankLossMl parameter value.
        /// </summary>
        public int BloodTankLossMl
        {
            get { return bloodTankLossMl; }
        }

        /// <summary>
        /// The FilledBloodInTankMl parameter value.
        /// </summary>
        public int FilledBloodInTankMl
        {
            get { return filledBloodInTankMl; }
        }

        /// <summary>
        /// A class containing the event args for the bleeding event.
        /// </summary>
        /// <param name="lowerPortEnabled">BleedingService LowerPortEnabled parameter</param>
        /// <param name="upperPortEnabled">BleedingService UpperPortEnabled parameter</param>
        /// <param name="lowerPortValue">BleedingService LowerPortValue parameter</param>
        /// <param name="upperPortValue">BleedingService UpperPortValue parameter</param>
        /// <param name="lowerPortIsVenous">BleedingService LowerPortIsVenous parameter</param>
        /// <param name="upperPortIsVenous">BleedingService UpperPortIsVenous parameter</param>
        /// <param name="bloodFlow">BleedingService BloodFlow parameter</param>
        /// <param name="hasBleeding">BleedingService HasBleeding parameter</param>
        /// <param name="uterusBleedingMlPerMin">BleedingService UterusBleedingMlPerMin parameter</param>
        /// <param name="bloodLossMl">BleedingService BloodLossMl parameter</param>
        /// <param name="bloodTankLossMl">BleedingService BloodTankLossMl parameter</param>
        /// <param name="filledBloodInTankMl">BleedingService FilledBloodInTankMl parameter</param>
        public BleedingEventArgs(bool lowerPortEnabled, bool upperPortEnabled, int lowerPortValue, int upperPortValue,
            bool lowerPortIsVenous, bool upperPortIsVenous, int bloodFlow, bool hasBleeding,
            int uterusBleedingMlPerMin, int bloodLossMl, int bloodTankLossMl, int filledBloodInTankMl)
        {
            // Every value is set once here and exposed only through getters, so an instance never
            // changes after it is raised.
            this.lowerPortEnabled = lowerPortEnabled;
            this.upperPortEnabled = upperPortEnabled;
            this.lowerPortValue = lowerPortValue;
            this.upperPortValue = upperPortValue;
            this.upperPortIsVenous = upperPortIsVenous;
            this.lowerPortIsVenous = lowerPortIsVenous;
            this.bloodFlow = bloodFlow;
            this.hasBleeding = hasBleeding;
            this.uterusBleedingMlPerMin = uterusBleedingMlPerMin;
            this.bloodLossMl = bloodLossMl;
            this.bloodTankLossMl = bloodTankLossMl;
            this.filledBloodInTankMl = filledBloodInTankMl;
        }

        /// <summary>
        /// Any string other than a case-insensitive "Venous", including null, empty or "Arterial",
        /// returns false and so counts as arterial.
        /// </summary>
        public static bool BleedingTypeStringToIsVenous(string bleedingType)
        {
            // The invariant culture keeps the comparison the same whatever the machine's locale.
            return string.Equals(bleedingType, BLEEDING_TYPE_VENOUS, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Round-trips with BleedingTypeStringToIsVenous: true gives "Venous" and false gives
        /// "Arterial".
        /// </summary>
        public static string IsVenousToBleedingType(bool isVenous)
        {
            return isVenous ? BLEEDING_TYPE_VENOUS : BLEEDING_TYPE_ARTERIAL;
        }
    }
}
