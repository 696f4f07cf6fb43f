namespace SPACommon
{
    /// <summary>
    /// The plain task that a provider fills value by value, when it has no task object of its own
    /// to convert from.
    /// </summary>
    public class BelrovelTask : BelrovelTaskBase
    {
    }
}
