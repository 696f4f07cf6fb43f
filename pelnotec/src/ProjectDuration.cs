/*
 * Wraps a TimeValue as the project duration; the constructor sets it once and Value only returns
 * it.
 */
namespace pelnotec
{
    public class ProjectDuration
    {
        private TimeValue _Value;

        public ProjectDuration(TimeValue aTimeValue)
        {
            this._Value = aTimeValue;
        }

        public TimeValue Value
        {
            get
            {
                return this._Value;
            }
        }
    }
}
