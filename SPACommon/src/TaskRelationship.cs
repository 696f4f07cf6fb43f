namespace SPACommon
{
    /// <summary>
    /// The kind of a link between two tasks: which end of the predecessor drives which end of the
    /// successor.
    /// </summary>
    public enum TaskRelationship
    {
        FinishStart,
        StartStart,
        FinishFinish,
        StartFinish
    }
}
