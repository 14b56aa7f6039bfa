using NetClientLib;

namespace InstructorApplication
{
    /// <summary>
    /// A pane that works on the simulator's parameters; MainViewModel drives it through the session.
    /// </summary>
    internal interface IParameterContainer
    {
        void ConnectionObtained(INetClient con);
        void SetupParameters();
        void SetPaused(bool paused);
        void PrepareToClose();
        void UpdateGUIFromCapabilities();
    }
}
