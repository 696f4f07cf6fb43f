using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Turns UN/CEFACT durations and date ranges into working minutes: a day of hoursPerDay hours,
    /// a week of UNCEFACTDaysPerWeek days, a month of UNCEFACTWeeksPerMonth weeks, a year of 12
    /// months.
    /// </summary>
    public static class UNCEFACTDataTransformations
    {
        private static readonly Regex isoDuration = new Regex(
            @"^(-)?P(?:([\d.]+)Y)?(?:([\d.]+)M)?(?:([\d.]+)W)?(?:([\d.]+)D)?(?:T(?:([\d.]+)H)?(?:([\d.]+)M)?(?:([\d.]+)S)?)?$");

        /// <summary>
        /// The minutes of an ISO 8601 duration such as "P2DT4H" (2 days of 8 hours and 4 hours
        /// give 1200), or -1 when the text is missing or not a duration.
        /// </summary>
        public static double UNCEFACTDurationStringToMinutes(string duration, double hoursPerDay = UNCEFACTDataConstants.UNCEFACTHoursPerDay)
        {
            if (string.IsNullOrEmpty(duration))
            {
                return -1;
            }

            Match match = isoDuration.Match(duration.Trim());
            if (!match.Success || duration.Trim().EndsWith("T"))
            {
                return -1;
            }

            double day = hoursPerDay * 60;
            double week = day * UNCEFACTDataConstants.UNCEFACTDaysPerWeek;
            double month = week * UNCEFACTDataConstants.UNCEFACTWeeksPerMonth;
            double minutes = Part(match, 2) * 12 * month + Part(match, 3) * month + Part(match, 4) * week + Part(match, 5) * day
                + Part(match, 6) * 60 + Part(match, 7) + Part(match, 8) / 60;

            return match.Groups[1].Success ? -minutes : minutes;
        }

        /// <summary>
        /// The working minutes from start to finish, counting every calendar day as one working
        /// day of UNCEFACTHoursPerDay hours; negative when finish comes first.
        /// </summary>
        public static double UNCEFACTDateRangeToMinutes(DateTime start, DateTime finish)
        {
            return (finish - start).TotalDays * UNCEFACTDataConstants.UNCEFACTHoursPerDay * 60;
        }

        private static double Part(Match match, int group)
        {
            return match.Groups[group].Success ? double.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture) : 0;
        }
    }
}
