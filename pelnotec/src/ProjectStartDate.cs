/*
 * Holds a project start date as a DateTime, set once by the constructor and exposed only for
 * reading.
 */
using System;

namespace pelnotec
{
    public class ProjectStartDate
    {
        private DateTime _Value;

        public ProjectStartDate(DateTime aDateTime)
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
