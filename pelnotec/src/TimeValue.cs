namespace pelnotec
{
    /// <summary>
    /// An amount of time in the unit that the subclass names, such as 2 Day or 30 ElapsedMinute.
    /// Working units follow the project calendar, elapsed units count calendar time.
    /// </summary>
    public abstract class TimeValue
    {
        protected TimeValue(double aValue, string aAbbreviation)
        {
            this.Value = aValue;
            this.Abbreviation = aAbbreviation;
        }

        public double Value { get; private set; }

        /// <summary>
        /// The unit as Project shows it after a number, e.g. "d" or "eh".
        /// </summary>
        public string Abbreviation { get; private set; }
    }

    public class Minute : TimeValue { public Minute(double aValue) : base(aValue, "m") { } }
    public class Hour : TimeValue { public Hour(double aValue) : base(aValue, "h") { } }
    public class Day : TimeValue { public Day(double aValue) : base(aValue, "d") { } }
    public class Week : TimeValue { public Week(double aValue) : base(aValue, "w") { } }
    public class Month : TimeValue { public Month(double aValue) : base(aValue, "mo") { } }
    public class Percent : TimeValue { public Percent(double aValue) : base(aValue, "%") { } }
    public class Year : TimeValue { public Year(double aValue) : base(aValue, "y") { } }
    public class ElapsedMinute : TimeValue { public ElapsedMinute(double aValue) : base(aValue, "em") { } }
    public class ElapsedHour : TimeValue { public ElapsedHour(double aValue) : base(aValue, "eh") { } }
    public class ElapsedDay : TimeValue { public ElapsedDay(double aValue) : base(aValue, "ed") { } }
    public class ElapsedWeek : TimeValue { public ElapsedWeek(double aValue) : base(aValue, "ew") { } }
    public class ElapsedMonth : TimeValue { public ElapsedMonth(double aValue) : base(aValue, "emo") { } }
    public class ElapsedYear : TimeValue { public ElapsedYear(double aValue) : base(aValue, "ey") { } }
    public class ElapsedPercent : TimeValue { public ElapsedPercent(double aValue) : base(aValue, "e%") { } }
}
