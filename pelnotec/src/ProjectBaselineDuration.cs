/*
 * Wraps one TimeValue as a baseline duration; only the constructor assigns it, and Value returns
 * it unchanged, having no setter.
 */
namespace pelnotec
{
    public class ProjectBaselineDuration
    {
        private TimeValue _Value;

        public ProjectBaselineDuration(TimeValue aTimeValue)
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
