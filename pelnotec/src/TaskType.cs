namespace pelnotec
{
    /// <summary>
    /// Which of work, duration and units stays fixed when one of the others changes.
    /// </summary>
    public abstract class TaskType
    {
        public abstract string DisplayName { get; }
    }
}
