using System;
using System.Diagnostics;
namespace SimulatorService.EventArgTypes
{
    /// <summary>
    /// Event arguments for secretion arguments
    /// </summary>
    [DebuggerDisplay("Eyes = {secretionEyesEnabled}, Sweat = {secretionSweatEnabled}, Ears = {secretionEarsEnabled}, Nose = {secretionNoseEnabled}, Mouth = {secretionMouthEnabled}, Froth = {secretionFrothEnabled}")]
    public class SecretionsEventArgs : EventArgs
    {
        /// <summary>
        /// Indicate if the eyes are enabled for the secretion response
        /// </summary>
        private bool secretionEyesEnabled;

        /// <summary>
        /// Indicate if the sweat are enabled for the secretion response
        /// </summary>
        private bool secretionSweatEnabled;

        /// <summary>
        /// Indicate if the ears are enabled for the secretion response
        /// </summary>
        private bool secretionEarsEnabled;

        /// <summary>
        /// Indicate if the nose are enabled for the secretion response
        /// </summary>
        private bool secretionNoseEnabled;

        /// <summary>
        /// Indicate if the mouth are enabled for the secretion response
        /// </summary>
        private bool secretionMouthEnabled;

        /// <summary>
        /// Indicate if the froth are enabled for the secretion response
        /// </summary>
        private bool secretionFrothEnabled;

        /// <summary>
        /// Gets the secretion eyes enabled's value.
        /// </summary>
        /// <value>The secretion eyes enabled's value.</value>
        public bool SecretionEyesEnabled
        {
            get
            {
                return this.secretionEyesEnabled;
            }
        }

        /// <summary>
        /// Gets the secretion sweat enabled's value.
        /// </summary>
        /// <value>The secretion sweat enabled's value.</value>
        public bool SecretionSweatEnabled
        {
            get
            {
                return this.secretionSweatEnabled;
            }
        }

        /// <summary>
        /// Gets the secretion ears enabled's value.
        /// </summary>
        /// <value>The secretion ears enabled's value.</value>
        public bool SecretionEarsEnabled
        {
            get
            {
                return this.secretionEarsEnabled;
            }
        }

        /// <summary>
        /// Gets the secretion nose enabled's value.
        /// </summary>
        /// <value>The secretion nose enabled's value.</value>
        public bool SecretionNoseEnabled
        {
            get
            {
                return this.secretionNoseEnabled;
            }
        }

        /// <summary>
        /// Gets the secretion mouth enabled's value.
        /// </summary>
        /// <value>The secretion mouth enabled's value.</value>
        public bool SecretionMouthEnabled
        {
            get
            {
                return this.secretionMouthEnabled;
            }
        }

        /// <summary>
        /// Gets the secretion froth enabled's value.
        /// </summary>
        /// <value>
        /// The secretion froth enabled's value.
        /// </value>
        public bool SecretionFrothEnabled
        {
            get
            {
                return this.secretionFrothEnabled;
            }
        }

        /// <summary>
        /// The type of urine flow to use
        /// </summary>
        private string urineFlowType;

        /// <summary>
        /// Gets the urine flow type.
        /// </summary>
        /// <value>
        /// The urine flow type.
        /// </value>
        public string UrineFlowType
        {
            get
            {
                // The value is kept exactly as passed in, so it may be null.
                return this.urineFlowType;
            }
        }

        /// <summary>
        /// Has fluids based on urine volume over 100 ml.
        /// </summary>
        /// <value>
        ///   <c>true</c> if has fluids; otherwise, <c>false</c>.
        /// </value>
        public bool HasFluids
        {
            get
            {
                // Only stores the flag given by the caller; the 100 ml rule in the summary is not
                // checked here.
                return this.hasFluids;
            }
        }

        /// <summary>
        /// Has fluids based on urine volume over 100 ml.
        /// </summary>
        private bool hasFluids;

        /// <summary>
        /// The value for sweating
        /// </summary>
        private int sweatAmount;

        /// <summary>
        /// Gets the amount of sweating.
        /// </summary>
        /// <value>
        /// The amount of sweating.
        /// </value>
        public int SweatAmount
        {
            get
            {
                // Stored as given, with no range check on the value.
                return this.sweatAmount;
            }
        }

        /// <summary>
        /// The bag urine volume.
        /// </summary>
        private readonly double bagUrineVolume;

        /// <summary>
        /// Gets the bag urine volume.
        /// </summary>
        /// <value>
        /// The bag urine volume.
        /// </value>
        public double BagUrineVolume
        {
            get
            {
                // This is zero when the caller leaves out the optional constructor argument.
                return this.bagUrineVolume;
            }
        }

        /// <summary>
        /// Initializes a new instance of the SecretionsEventArgs class.
        /// </summary>
        /// <param name="secretionEyesEnabled">If set to <c>true</c> [secretion eyes].</param>
        /// <param name="secretionSweatEnabled">If set to <c>true</c> [secretion sweat].</param>
        /// <param name="secretionEarsEnabled">If set to <c>true</c> [secretion ears].</param>
        /// <param name="secretionNoseEnabled">If set to <c>true</c> [secretion nose].</param>
        /// <param name="secretionMouthEnabled">If set to <c>true</c> [secretion mouth].</param>
        /// <param name="secretionFrothEnabled">If set to <c>true</c> [secretion froth].</param>
        /// <param name="urineFlowType">Type of the urine flow.</param>
        /// <param name="hasFluids">If set to <c>true</c> [has fluids].</param>
        /// <param name="sweatAmount">The sweating amount.</param>
        /// <param name="bagUrineVolume">Priming bag volume.</param>
        public SecretionsEventArgs(bool secretionEyesEnabled, bool secretionSweatEnabled,
                               bool secretionEarsEnabled, bool secretionNoseEnabled,
                               bool secretionMouthEnabled, bool secretionFrothEnabled,
                               string urineFlowType, bool hasFluids, int sweatAmount,
                               double bagUrineVolume = 0)
        {
            this.secretionEyesEnabled = secretionEyesEnabled;
            this.secretionSweatEnabled = secretionSweatEnabled;
            this.secretionEarsEnabled = secretionEarsEnabled;
            this.secretionNoseEnabled = secretionNoseEnabled;
            this.secretionMouthEnabled = secretionMouthEnabled;
            this.secretionFrothEnabled = secretionFrothEnabled;
            this.urineFlowType = urineFlowType;
            this.hasFluids = hasFluids;
            this.sweatAmount = sweatAmount;
            // The only field marked readonly, but the others are also assigned only in this
            // constructor, so the whole object stays unchanged after construction.
            this.bagUrineVolume = bagUrineVolume;
        }
    }
}
