/*
 * Reads a work calendar from a database table through OleDb and counts the working days between
 * two dates. LoadCalendar fetches one row and hands its nested, parenthesised text to
 * ParseCalendarData, which cuts it into Token objects by nesting depth. From those tokens it fills
 * the weekday-hours map and the holiday list. GetDurationInDays and IsWorkingDay read only those
 * two collections. A calendar must therefore be loaded, or SetDefaultCalendar called, first; with
 * both collections empty, no day counts as working.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using SPAInternal;

namespace ProjectTaskDriver
{
    public class PrimaveraCalendar
    {
        private string connectionString;

        public string LastError { get; private set; }
        public string CalendarName { get; private set; }
        public int CalendarId { get; private set; }

        /// <summary>
        /// Tokens from the most recent ParseCalendarData call, in the order their closing brackets
        /// were met, so inner tokens come before the tokens enclosing them.
        /// </summary>
        public List<Token> Tokens { get; set; }
        /// <summary>
        /// Hours per weekday. A day that is missing, or has zero or fewer hours, is not a working
        /// day.
        /// </summary>
        private Dictionary<DayOfWeek, double> workingHours = new Dictionary<DayOfWeek, double>();
        /// <summary>
        /// Exception dates, each at midnight, so that IsWorkingDay can match them against a date
        /// with its time removed.
        /// </summary>
        private List<DateTime> holidays = new List<DateTime>(); 

        public PrimaveraCalendar(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>
        /// Replaces both collections with a Monday to Friday, eight-hour week and no holidays. It
        /// leaves CalendarId unchanged.
        /// </summary>
        public void SetDefaultCalendar()
        {
            ClearCollections();
            ClearError();

            workingHours.Add(DayOfWeek.Sunday, 0);
            workingHours.Add(DayOfWeek.Monday, 8);
            workingHours.Add(DayOfWeek.Tuesday, 8);
            workingHours.Add(DayOfWeek.Wednesday, 8);
            workingHours.Add(DayOfWeek.Thursday, 8);
            workingHours.Add(DayOfWeek.Friday, 8);
            workingHours.Add(DayOfWeek.Saturday, 0);
            CalendarName = "Default";
        }

        /// <summary>
        /// Steps one whole day at a time from the start while still before the end, counting the
        /// steps that land on working days. The start day is counted and the end is not. Monday
        /// 00:00 to Wednesday 00:00 gives 2, but Monday 08:00 to Wednesday 09:00 gives 3, because
        /// Wednesday 08:00 is still before the end. An end at or before the start gives 0.
        /// </summary>
        public int GetDurationInDays(DateTime startDateTime, DateTime endDateTime)
        {
            DateTime currentDateTime = startDateTime;
            var output = 0;

            while (currentDateTime < endDateTime)
            {
                if (IsWorkingDay(currentDateTime))
                {
                    output++;
                }
                currentDateTime = currentDateTime.AddDays(1);
            }

            return output;
        }

        /// <summary>
        /// Returns false with LastError set when no row has this ID; both collections are then left
        /// empty. On a database error, LastError is filled and the exception is rethrown, so the
        /// false result is never returned in that case.
        /// </summary>
        public bool LoadCalendar(int calendarId)
        {
            // CalendarId is set before the query, so it holds the requested ID even when loading
            // fails.
            CalendarId = calendarId;
            ClearCollections();
            ClearError();
            bool success = true;

            try
            {
                using (OleDbConnection dbConnection = new OleDbConnection(connectionString))
                {
                    string commandString = "SELECT * FROM calendar WHERE clndr_id = " + calendarId;
                    dbConnection.Open();
                    OleDbCommand command = new OleDbCommand(commandString, dbConnection);
                    OleDbDataReader rdr = command.ExecuteReader();

                    if (rdr.Read())
                    {
                        CalendarName = rdr["clndr_name"].ToString();
                        object rawData = rdr["clndr_data"];
                        string data = "";
                        if (rawData is string)
                        {
                            data = rawData.ToString();
                        }
                        // A value that is neither a string nor a byte array leaves the data empty.
                        // Parsing then fails and the default week is used.
                        if (rawData is byte[])
                        {
                            data = Encoding.ASCII.GetString(rawData as byte[]);
                        }

                        if (!ParseCalendarData(data))
                        {
                            // The fallback also sets CalendarName to "Default", overwriting the
                            // name just read from the row.
                            SetDefaultCalendar();
                        }
                    }
                    else
                    {
                        success = false;
                        this.LastError = "No calendar found with this ID";
                    }

                    dbConnection.Close();
                }
                
            }
            catch (Exception ex)
            {
                success = false;
                LastError = ex.ToFormattedExceptionString();
                throw;
            }

            return success;
        }

        /// <summary>
        /// Adds to workingHours and holidays without clearing them, so callers clear first, as
        /// LoadCalendar does. A second entry for the same weekday makes Dictionary.Add throw.
        /// Returns false only when no token contains "DaysOfWeek", and in that case nothing has
        /// been added.
        /// </summary>
        public bool ParseCalendarData(string data)
        {
            Tokens = new List<Token>();
            var level = 0;
            var tokenBuffer = new Dictionary<int, Token>();

            //Parse Tokens
            for (int x = 0; x < data.Length; x++)
            {
                char c = data[x];
                switch (c)
                {
                    case '(':
                        level++;
                        // Level counts from 1 for the outermost bracket. Only one token per level
                        // is open at a time, because each one is removed from the buffer when its
                        // bracket closes.
                        tokenBuffer.Add(level, new Token() {Level = level, StartIndex = x});
                        continue;
                    case ')':
                        // A token whose closing bracket directly follows its opening one, "()", is
                        // dropped. Its level is still closed.
                        if (x - tokenBuffer[level].StartIndex > 1)
                        {
                            tokenBuffer[level].EndIndex = x;
                            Tokens.Add(tokenBuffer[level]);
                        }
                        tokenBuffer.Remove(level);
                        level--;
                        break;
                    default:
                        continue;
                }
            }

            foreach (var token in Tokens)
            {
                // The text runs from the opening bracket up to, but not including, the closing
                // one, so "(ab)" yields "(ab".
                token.TokenData = data.Substring(token.StartIndex, token.EndIndex - token.StartIndex);
            }

            //Load Working Hours
            Token startToken = Tokens.Where(p => p.TokenData.Contains("DaysOfWeek")).FirstOrDefault();
            if (startToken == null)
            {
                return false;
            }

            // The start token is the first token in close order that contains "DaysOfWeek", which
            // is the innermost such token. The day entries are the tokens two levels below it.
            var daysOfWeek = Tokens.Where(p => p.Level == startToken.Level + 2 && p.EndIndex < startToken.EndIndex).OrderBy(p => p.StartIndex).ToList();
            


            var day = DayOfWeek.Sunday;
            foreach (var token1 in daysOfWeek)
            {
                // A digit after "(0||" from 1 to 7 maps to Sunday through Saturday.
                if (token1.TokenData.StartsWith("(0||1"))
                {
                    day = DayOfWeek.Sunday;
                    workingHours.Add(day, GetHours(token1, Tokens));
                }

                if (token1.TokenData.StartsWith("(0||2"))
                {
                    day = DayOfWeek.Monday;
                    workingHours.Add(day, GetHours(token1, Tokens));
                }

                if (token1.TokenData.StartsWith("(0||3"))
                {
                    day = DayOfWeek.Tuesday;
                    workingHours.Add(day, GetHours(token1, Tokens));
                }

                if (token1.TokenData.StartsWith("(0||4"))
                {
                    day = DayOfWeek.Wednesday;
                    workingHours.Add(day, GetHours(token1, Tokens));
                }

                if (token1.TokenData.StartsWith("(0||5"))
                {
                    day = DayOfWeek.Thursday;
                    workingHours.Add(day, GetHours(token1, Tokens));
                }

                if (token1.TokenData.StartsWith("(0||6"))
                {
                    day = DayOfWeek.Friday;
                    workingHours.Add(day, GetHours(token1, Tokens));
                }

                if (token1.TokenData.StartsWith("(0||7"))
                {
                    day = DayOfWeek.Saturday;
                    workingHours.Add(day, GetHours(token1, Tokens));
                }                
            }

            //Holidays
            startToken = Tokens.Where(p => p.TokenData.Contains("Exceptions")).FirstOrDefault();
            if (startToken != null)
            {
                // Takes "(d|" tokens nested inside the first token that contains "Exceptions".
                // Every integer field in them above 10000 is read as a day count from the base
                // date. Fields at or below that value, and fields that are not integers such as
                // "(d", are ignored.
                var exceptionTokens = Tokens.Where(p => p.Level > startToken.Level &&
                        p.StartIndex > startToken.StartIndex &&
                        p.EndIndex < startToken.EndIndex &&
                        p.TokenData.StartsWith("(d|")).OrderBy(p => p.StartIndex).ToList();
                var primaveraBaseDate = new DateTime(1899, 12, 30);
                foreach (var exceptionToken in exceptionTokens)
                {
                    var elements = exceptionToken.TokenData.Split('|').ToList();
                    foreach (var element in elements)
                    {
                        var dtSerial = 0;
                        if (int.TryParse(element, out dtSerial))
                        {
                            if (dtSerial > 10000)
                            {
                                holidays.Add(primaveraBaseDate.AddDays(dtSerial));
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Sums the length of every shift token nested inside a day token. A shift whose start or
        /// end time is missing, or cannot be parsed, adds nothing.
        /// </summary>
        private double GetHours(Token startToken, List<Token> inputTokens)
        {
            /*Workhours*/

            var dayBreakdown = inputTokens.Where(p => p.Level > startToken.Level && p.StartIndex >= startToken.StartIndex && p.EndIndex < startToken.EndIndex).OrderBy(p => p.StartIndex).ToList();

            double dayHours = 0;
            if (dayBreakdown != null && dayBreakdown.Count > 0)
            {
                foreach (var entry in dayBreakdown)
                {
                    if (entry.TokenData.StartsWith("(f|"))
                    {
                        var parts = entry.TokenData.Split('|').ToList();
                        // In "(f|" tokens, times before a field containing 's' are end times and
                        // times after it are start times. For example, "(f|16:00|s|08:00" gives
                        // 08:00 to 16:00, which is 8 hours.
                        var isStart = false;
                        TimeSpan? endTime = null;
                        TimeSpan? startTime = null;
                        foreach (var item in parts)
                        {
                            if (item.Contains('s'))
                                isStart = true;
                            if (item.Contains(':'))
                            {
                                if (isStart)
                                    startTime = ParseTime(item);
                                else
                                {
                                    endTime = ParseTime(item);
                                }
                            }
                        }
                        if (endTime != null && startTime != null)
                            dayHours = dayHours + ShiftHours(startTime.Value, endTime.Value);
                    }
                    else if (entry.TokenData.StartsWith("(s|"))
                    {
                        var parts = entry.TokenData.Split('|').ToList();
                        // Here the order is reversed: times are start times until a field
                        // containing 'f' appears. For example, "(s|08:00|f|16:00" also gives 8
                        // hours.
                        var isStart = true;
                        TimeSpan? endTime = null;
                        TimeSpan? startTime = null;
                        foreach (var item in parts)
                        {
                            if (item.Contains('f'))
                                isStart = false;
                            if (item.Contains(':'))
                            {
                                if (isStart)
                                    startTime = ParseTime(item);
                                else
                                {
                                    endTime = ParseTime(item);
                                }
                            }
                        }
                        if (endTime != null && startTime != null)
                            dayHours = dayHours + ShiftHours(startTime.Value, endTime.Value);
                    }
                }
            }    

            return dayHours;
        }

        /// <summary>
        /// The hours of a shift, minutes included: "08:00" to "16:30" gives 8.5. A shift that ends
        /// at or before its start, such as "16:00" to "00:00", ends the next day.
        /// </summary>
        private static double ShiftHours(TimeSpan start, TimeSpan end)
        {
            return ((end <= start ? end.Add(TimeSpan.FromDays(1)) : end) - start).TotalHours;
        }

        /// <summary>
        /// Tries TimeSpan parsing first. If that fails, it falls back to DateTime parsing in the
        /// current culture and keeps only the time of day, so text such as "4:30 PM" can still give
        /// 16:30. It returns null when neither parse succeeds.
        /// </summary>
        private static TimeSpan? ParseTime(string hour)
        {
            TimeSpan startTime;
            TimeSpan? parsedTime = null;
            if (TimeSpan.TryParse(hour, out startTime))
            {
                parsedTime = startTime;
            }
            else
            {
                DateTime startTimeAsDateTime;
                if (DateTime.TryParse(hour, out startTimeAsDateTime))
                {
                    startTime = startTimeAsDateTime.TimeOfDay;
                    parsedTime = startTime;
                }
            }
            return parsedTime;
        }

        private void ClearCollections()
        {
            workingHours.Clear();
            holidays.Clear();
        }

        private bool IsWorkingDay(DateTime dt)
        {
            //it must be a working day
            if (workingHours.ContainsKey(dt.DayOfWeek) == false)
            {
                return false;
            }

            if (workingHours[dt.DayOfWeek] <= 0)
            {
                return false;
            }

            // Holidays are stored at midnight, so the time is removed before the lookup. Otherwise
            // a date with a time part would never match.
            var dtNoTime = new DateTime(dt.Year, dt.Month, dt.Day);
            if (holidays.Contains(dtNoTime))
            {
                return false;
            }

            return true;
        }

        private void ClearError()
        {
            LastError = "";
        }
    }

    /// <summary>
    /// One bracketed span of calendar text. StartIndex is the position of its '(', EndIndex the
    /// position of its matching ')', and Level its nesting depth, starting at 1 for the outermost
    /// bracket.
    /// </summary>
    public class Token
    {
        public int StartIndex { get; set; }
        public int EndIndex { get; set; }
        public int Level { get; set; }
        public string TokenData { get; set; }
    }
}
