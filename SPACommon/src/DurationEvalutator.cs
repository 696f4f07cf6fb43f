/*
 * Defines three comparison choices: greater than, less than, or equal to.
 */
namespace SPACommon
{
    public enum DurationEvalutator
    {
        GreaterThan,
        LessThan,
        EqualTo
    }
}
