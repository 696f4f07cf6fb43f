/*
 * Holds hours per day as a double with no range check, so zero or negative values pass through.
 */
namespace pelnotec
{
    public class ProjectHoursPerDay
    {
        private double _Value;

        public ProjectHoursPerDay(double aDouble)
        {
            this._Value = aDouble;
        }

        public double Value
        {
            get
            {
                return this._Value;
            }
        }
    }
}
