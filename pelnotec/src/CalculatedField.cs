namespace pelnotec
{
    /// <summary>
    /// Base of the task fields that the scheduling application calculates rather than the user
    /// enters.
    /// </summary>
    public abstract class CalculatedField
    {
    }
}
