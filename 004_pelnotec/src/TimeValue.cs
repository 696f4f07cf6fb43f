namespace pelnotec
{
    /// <summary>
    /// An amount of time in the unit that the subclass names, such as 2 Day or 30 ElapsedMinute.
    /// Working units follow the project calendar, elapsed units count calendar time.
    /// </summary>
    public abstract class TimeValue
    {
        protected TimeValue(double aValue)
        {
            this.Value = aValue;
        }

        public double Value { get; private set; }
    }

    public class Minute : TimeValue { public Minute(double aValue) : base(aValue) { } }
    public class Hour : TimeValue { public Hour(double aValue) : base(aValue) { } }
    public class Day : TimeValue { public Day(double aValue) : base(aValue) { } }
    public class Week : TimeValue { public Week(double aValue) : base(aValue) { } }
    public class Month : TimeValue { public Month(double aValue) : base(aValue) { } }
    public class Percent : TimeValue { public Percent(double aValue) : base(aValue) { } }
    public class Year : TimeValue { public Year(double aValue) : base(aValue) { } }
    public class ElapsedMinute : TimeValue { public ElapsedMinute(double aValue) : base(aValue) { } }
    public class ElapsedHour : TimeValue { public ElapsedHour(double aValue) : base(aValue) { } }
    public class ElapsedDay : TimeValue { public ElapsedDay(double aValue) : base(aValue) { } }
    public class ElapsedWeek : TimeValue { public ElapsedWeek(double aValue) : base(aValue) { } }
    public class ElapsedMonth : TimeValue { public ElapsedMonth(double aValue) : base(aValue) { } }
    public class ElapsedYear : TimeValue { public ElapsedYear(double aValue) : base(aValue) { } }
    public class ElapsedPercent : TimeValue { public ElapsedPercent(double aValue) : base(aValue) { } }
}
