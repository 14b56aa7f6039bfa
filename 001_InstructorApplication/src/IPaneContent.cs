namespace InstructorApplication
{
    /// <summary>
    /// A pane whose WPF content (a control or a view model) is shown by a ContentPresenter.
    /// </summary>
    internal interface IPaneContent
    {
        object Content { get; }
    }
}
