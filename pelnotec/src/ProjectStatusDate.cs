/*
 * Holds a status date as a DateTime; nothing after the constructor changes it, so Value stays
 * fixed.
 */
using System;

namespace pelnotec
{
    public class ProjectStatusDate
    {
        private DateTime _Value;

        public ProjectStatusDate(DateTime aDateTime)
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
