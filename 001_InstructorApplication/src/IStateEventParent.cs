namespace InstructorApplication
{
    /// <summary>
    /// The owner of the state events, told when an event's look changes while it fades out.
    /// </summary>
    public interface IStateEventParent
    {
        void Update(bool activated);
    }
}
