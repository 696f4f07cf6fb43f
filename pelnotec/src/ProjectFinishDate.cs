using System;

namespace pelnotec
{
    /// <summary>
    /// Value is set only by the constructor, so a finish date never changes afterwards.
    /// </summary>
    public class ProjectFinishDate
    {
        private DateTime _Value;

        public ProjectFinishDate(DateTime aDateTime)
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
