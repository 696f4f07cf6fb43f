/*
 * Holds a baseline finish date as a DateTime, copied in by the constructor and then only read back
 * through Value.
 */
using System;

namespace pelnotec
{
    public class ProjectBaselineFinishDate
    {
        private DateTime _Value;

        public ProjectBaselineFinishDate(DateTime aDateTime)
        {
            this._Value = aDateTime;
        }

        public DateTime Value
        {
            get
            {
                return this._Value;
            }
        }
    }
}
