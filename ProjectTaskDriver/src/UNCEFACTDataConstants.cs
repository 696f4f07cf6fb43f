/*
 * Fixed calendar factors; chained, they give 8 × 5 × 4 = 160 hours a month.
 */
namespace ProjectTaskDriver
{
    public static class UNCEFACTDataConstants
    {
        public const double UNCEFACTHoursPerDay = 8;
        public const double UNCEFACTDaysPerWeek = 5;
        public const double UNCEFACTWeeksPerMonth = 4;
    }
}
