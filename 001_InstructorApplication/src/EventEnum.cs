namespace InstructorApplication
{
    /// <summary>
    /// The application's messages, sent through the Messenger: the panes publish the requests that the
    /// main window carries out.
    /// </summary>
    public enum EventEnum
    {
        OpenInstallationDialog,
        AddComment,
        PatientMonitorSetup,
        ScenarioUnpacked
    }
}
