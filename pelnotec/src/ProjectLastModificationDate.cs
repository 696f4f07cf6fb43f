/*
 * Holds a last modification date as a DateTime copied in at construction and exposed only through
 * the read-only Value.
 */
using System;

namespace pelnotec
{
    public class ProjectLastModificationDate
    {
        private DateTime _Value;

        public ProjectLastModificationDate(DateTime aDateTime)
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
