namespace InstructorApplication
{
    /// <summary>
    /// A pane whose content is a WinForms control, shown in a WindowsFormsHost.
    /// </summary>
    internal interface IWinFormsPane
    {
        System.Windows.Forms.Control Control { get; }
    }
}
