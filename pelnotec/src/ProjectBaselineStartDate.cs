/*
 * Holds a baseline start date as a DateTime; no member but the constructor writes it, so Value
 * stays fixed.
 */
using System;

namespace pelnotec
{
    public class ProjectBaselineStartDate
    {
        private DateTime _Value;

        public ProjectBaselineStartDate(DateTime aDateTime)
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
