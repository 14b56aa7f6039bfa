namespace SimulatorService.Sound
{
    /// <summary>
    /// Represents four types of Auscultation areas.
    /// </summary>
    public enum AuscultationArea
    {
        /// <summary>
        /// Auscultation area for heart.
        /// </summary>
        Heart,

        /// <summary>
        /// Auscultation area for left lung.
        /// </summary>
        LeftLung,

        /// <summary>
        /// Auscultation area for right lung.
        /// </summary>
        RightLung,

        /// <summary>
        /// Auscultation area for bowel.
        /// </summary>
        Bowel,
    }

    /// <summary>
    /// This defines the specifi value for each location to be passed side sound component
    /// </summary>
    public enum AuscultationLocation
    {
        /// <summary>
        /// Aortic Heart
        /// </summary>
        AorticHeart,
        /// <summary>
        /// Pulmonary Heart
        /// </summary>
        PulmonaryHeart,
        /// <summary>
        /// Tricuspid Heart
        /// </summary>
        TricuspidHeart,
        /// <summary>
        /// Mitral Heart
        /// </summary>
        MitralHeart,
        /// <summary>
        /// Whole Bowel
        /// </summary>
        BowelWhole,
        /// <summary>
        /// Right Upper Lobe Anterior Lung
        /// </summary>
        RightUpperLobeAnteriorLungs,
        /// <summary>
        /// Right Middle Lobe Anterior Lung
        /// </summary>
        RightMiddleLobeAnteriorLungs,
        /// <summary>
        /// Left Upper Lobe Anterior Lungs
        /// </summary>
        LeftUpperLobeAnteriorLungs,
        /// <summary>
        /// Right Upper Lobe Posterior Lung
        /// </summary>
        RightUpperLobePosteriorLungs,
        /// <summary>
        /// Right Lower Lobe Posterior Lung
        /// </summary>
        RightLowerLobePosteriorLungs,
        /// <summary>
        /// Left Upper Lobe Posterior Lung
        /// </summary>
        LeftUpperLobePosteriorLungs,
        /// <summary>
        /// Left Lower Lobe Posterior Lung
        /// </summary>
        LeftLowerLobePosteriorLungs,
        /// <summary>
        /// Right Lower Lobe anterior Lung
        /// </summary>
        RightLowerLobeAnteriorLungs,
        /// <summary>
        /// Left Lower Lobe Anterior Lung
        /// </summary>
        LeftLowerLobeAnteriorLungs,
        /// <summary>
        /// Whole Heart
        /// </summary>
        WholeHeart,
        /// <summary>
        /// Left Lung Anterior Area
        /// </summary>
        LeftAnteriorLung,
        /// <summary>
        /// Left Lung Posterior Area
        /// </summary>
        LeftPosteriorLung,
        /// <summary>
        /// Right Lung Anterior Area
        /// </summary>
        RightAnteriorLung,
        /// <summary>
        /// Right Lung Posterior Area
        /// </summary>
        RightPosteriorLung,
        /// <summary>
        /// Left Upper Bowel
        /// </summary>
        LeftUpperBowel,
        /// <summary>
        /// Left Lower Bowel
        /// </summary>
        LeftLowerBowel,
        /// <summary>
        /// Right Upper Bowel
        /// </summary>
        RightUpperBowel,
        /// <summary>
        /// Right Lower Bowel
        /// </summary>
        RightLowerBowel,
    }
}
