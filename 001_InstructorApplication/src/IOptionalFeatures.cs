namespace InstructorApplication
{
    /// <summary>
    /// A pane that updates its GUI when the manikin's optional features change.
    /// </summary>
    internal interface IOptionalFeatures
    {
        void UpdateGUIDueToFeatureChange();
    }
}
