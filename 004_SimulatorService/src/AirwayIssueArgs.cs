/*
 * Immutable bundle of airway values: two strings, three ints and five bools. The constructor sets
 * each one once into a public readonly field, so a receiver can read them but never reassign them.
 */
namespace SimulatorService
{
    public class AirwayIssueArgs
    {
        public readonly string pneumoLeft;

        public readonly string pneumoRight;

        public readonly int laryngospasm;

        public readonly bool pharyngeal;

        public readonly int tongueEdema;

        public readonly bool cervical;

        public readonly bool trismus;

        public readonly bool fbao;

        public readonly bool airflowBlocked;

        public readonly int stoma;

        /// <summary>
        /// Arguments map to fields by position, and laryng, pharyng and tongue fill laryngospasm,
        /// pharyngeal and tongueEdema, so callers must keep this order; values are stored without
        /// any checks.
        /// </summary>
        public AirwayIssueArgs(string pneumoLeft, string pneumoRight, int laryng, bool pharyng, int tongue, bool cervical,
            bool trismus, bool fbao, bool airflowBlocked, int stoma)
        {
            this.pneumoLeft = pneumoLeft;
            this.pneumoRight = pneumoRight;
            this.laryngospasm = laryng;
            this.pharyngeal = pharyng;
            this.tongueEdema = tongue;
            this.cervical = cervical;
            this.trismus = trismus;
            this.fbao = fbao;
            this.airflowBlocked = airflowBlocked;
            this.stoma = stoma;
        }
    }
}
