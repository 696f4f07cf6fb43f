/*
 * Helpers for reading schedule data. One helper converts a TimeValue duration into minutes using a
 * working-day length, and the other reads a single task property chosen by a criteria field
 * definition. The two are independent and share no state. The converter picks its multiplier from
 * the exact runtime type of the TimeValue: working units are scaled by hoursPerDay, and elapsed
 * units by fixed calendar lengths. The extractor is a flat switch that boxes the chosen property
 * into an object, coerces three fields and yields null for any field type it does not list.
 */
namespace ProjectTaskDriver
{
    using pelnotec;
    using SPACommon;
    using System;

    /// <summary>
    /// Holds only static helpers and keeps no fields, so no call depends on an earlier one.
    /// </summary>
    public class ProjectTaskDriverUtils
    {
        /// <summary>
        /// Rounding shorthand that delegates with round set to true, so results are whole minutes
        /// under Math.Round's default midpoint-to-even rule. For example, 2.5 minutes becomes 2 and
        /// 3.5 becomes 4.
        /// </summary>
        public static double ConvertPELNOTECDurationValue(TimeValue timeValue, double hoursPerDay)
        {
            return ConvertPELNOTECDurationValue(timeValue, hoursPerDay, true);
        }

        /// <summary>
        /// Converts a duration to minutes by multiplying Value by a factor chosen from the exact
        /// runtime type. hoursPerDay only affects Day, Week and Month, while the elapsed units use
        /// fixed calendar lengths. GetType() compares exact types, so a type that is not listed,
        /// including a subclass of a listed type, matches no branch and keeps its Value unchanged.
        /// </summary>
        public static double ConvertPELNOTECDurationValue(TimeValue timeValue, double hoursPerDay, bool round)
        {
            // Starts from the raw amount; a null timeValue throws here, before any type check.
            double minutes = timeValue.Value;
            // Minutes in a full 24-hour calendar day (24 × 60), the base for every elapsed unit
            // below.
            double minutesPerCalendarDay = 1440.0;
            // These are separate ifs rather than else-ifs, but GetType() yields a single type, so
            // at most one multiplier applies. For Day, Value 2 with hoursPerDay 8 gives 2 × 8 × 60
            // = 960 minutes.
            if (timeValue.GetType() == typeof(Day))
            {
                minutes *= hoursPerDay * 60.0;
            }
            // Hour is a plain 60-minute multiply that ignores hoursPerDay, so 1.5 hours becomes 90
            // minutes.
            if (timeValue.GetType() == typeof(Hour))
            {
                minutes *= 60.0;
            }
            // Week is five working days of hoursPerDay hours. With 8 hours per day, 1 week is 8 ×
            // 60 × 5 = 2400 minutes, far less than a calendar week.
            if (timeValue.GetType() == typeof(Week))
            {
                minutes *= (hoursPerDay * 60.0) * 5.0;
            }
            // Month is four five-day weeks, which is 20 working days. With 8 hours per day, 1
            // month is 2400 × 4 = 9600 minutes. This product repeats the week factor instead of
            // reusing it, so a change to the week formula has to be made here as well.
            if (timeValue.GetType() == typeof(Month))
            {
                minutes *= ((hoursPerDay * 60.0) * 5.0) * 4.0;
            }
            // ElapsedHour scales exactly like Hour; at this unit the working and elapsed forms
            // give the same result.
            if (timeValue.GetType() == typeof(ElapsedHour))
            {
                minutes *= 60.0;
            }
            // Elapsed units ignore hoursPerDay and count full calendar time. One elapsed day is
            // 1440 minutes even when the working day is 8 hours, which is 480 minutes.
            if (timeValue.GetType() == typeof(ElapsedDay))
            {
                minutes *= minutesPerCalendarDay;
            }
            // ElapsedWeek is seven calendar days: 1440 × 7 = 10080 minutes per unit.
            if (timeValue.GetType() == typeof(ElapsedWeek))
            {
                minutes *= minutesPerCalendarDay * 7.0;
            }
            // ElapsedMonth uses a fixed 30-day month, 1440 × 30 = 43200 minutes, whatever the real
            // month length.
            if (timeValue.GetType() == typeof(ElapsedMonth))
            {
                minutes *= minutesPerCalendarDay * 30.0;
            }
            // ElapsedYear uses a fixed 365-day year, 1440 × 365 = 525600 minutes, so no leap day
            // is ever added.
            if (timeValue.GetType() == typeof(ElapsedYear))
            {
                minutes *= minutesPerCalendarDay * 365.0;
            }
            // Rounding happens once, after scaling. For example, 0.3 days at 8 hours per day comes
            // to about 144 minutes, and 0.01 hours is 0.6 minutes, which rounds to 1. With round
            // false, the fractional minutes are returned exactly as computed.
            if (round)
            {
                minutes = Math.Round(minutes);
            }
            return minutes;
        }

        /// <summary>
        /// Reads the task property selected by fieldDefinition.FieldType and returns it as an
        /// object, boxing value types. Each case assigns and breaks with no fallthrough, and there
        /// is no default. A FieldType with no case here therefore returns null, and the result
        /// alone does not tell that apart from a property whose own value is null.
        /// </summary>
        public static object ExtractProjectField(CriteriaFieldDefinition fieldDefinition, IBelrovelTask task)
        {
            // Stays null unless one of the cases below matches.
            object value = null;
            // A null fieldDefinition throws here. A null task throws only when a matching case
            // reads from it, so an unmatched field type with a null task still returns null.
            switch (fieldDefinition.FieldType)
            {
                // ACWP, BCWP and BCWS are passed through in the task property's own type, with no
                // conversion.
                case CriteriaFieldType.ACWP:
                    value = task.ACWP;
                    break;

                case CriteriaFieldType.BCWP:
                    value = task.BCWP;
                    break;

                case CriteriaFieldType.BCWS:
                    value = task.BCWS;
                    break;

                // The ten numbered cost slots map one to one onto Cost1 to Cost10. Keep the
                // numbers aligned when editing, because a swapped pair would still compile and
                // silently return the wrong slot.
                case CriteriaFieldType.Cost1:
                    value = task.Cost1;
                    break;

                case CriteriaFieldType.Cost2:
                    value = task.Cost2;
                    break;

                case CriteriaFieldType.Cost3:
                    value = task.Cost3;
                    break;

                case CriteriaFieldType.Cost4:
                    value = task.Cost4;
                    break;

                case CriteriaFieldType.Cost5:
                    value = task.Cost5;
                    break;

                case CriteriaFieldType.Cost6:
                    value = task.Cost6;
                    break;

                case CriteriaFieldType.Cost7:
                    value = task.Cost7;
                    break;

                case CriteriaFieldType.Cost8:
                    value = task.Cost8;
                    break;

                case CriteriaFieldType.Cost9:
                    value = task.Cost9;
                    break;

                case CriteriaFieldType.Cost10:
                    value = task.Cost10;
                    break;

                // The actual-value fields are returned raw. This method does not pass durations or
                // work through ConvertPELNOTECDurationValue, so whatever units the task reports
                // reach the caller unchanged.
                case CriteriaFieldType.ActualDuration:
                    value = task.ActualDuration;
                    break;

                case CriteriaFieldType.ActualFinish:
                    value = task.ActualFinish;
                    break;

                case CriteriaFieldType.ActualOvertimeCost:
                    value = task.ActualOvertimeCost;
                    break;

                case CriteriaFieldType.ActualOvertimeWork:
                    value = task.ActualOvertimeWork;
                    break;

                case CriteriaFieldType.ActualStart:
                    value = task.ActualStart;
                    break;

                case CriteriaFieldType.ActualWork:
                    value = task.ActualWork;
                    break;

                // The baseline fields, including BaselineDurationEstimated, likewise pass through
                // untouched.
                case CriteriaFieldType.BaselineCost:
                    value = task.BaselineCost;
                    break;

                case CriteriaFieldType.BaselineDuration:
                    value = task.BaselineDuration;
                    break;

                case CriteriaFieldType.BaselineDurationEstimated:
                    value = task.BaselineDurationEstimated;
                    break;

                case CriteriaFieldType.BaselineFinish:
                    value = task.BaselineFinish;
                    break;

                case CriteriaFieldType.BaselineStart:
                    value = task.BaselineStart;
                    break;

                case CriteriaFieldType.BaselineWork:
                    value = task.BaselineWork;
                    break;

                // ConstraintType is one of three coerced fields. Convert.ToInt32 turns it into a
                // plain int, so callers receive a number rather than the property's own type. A
                // value that Convert cannot map to Int32 throws here instead of producing null.
                case CriteriaFieldType.ConstraintType:
                    value = Convert.ToInt32(task.ConstraintType);
                    break;

                // ConstraintDate is forced through Convert.ToDateTime, so the result is a DateTime
                // whatever the property's declared type. Under Convert's rules a null input
                // becomes DateTime.MinValue, and input that cannot be read as a date throws.
                case CriteriaFieldType.ConstraintDate:
                    value = Convert.ToDateTime(task.ConstraintDate);
                    break;

                // CostVariance, Created and Critical are returned exactly as the task exposes
                // them.
                case CriteriaFieldType.CostVariance:
                    value = task.CostVariance;
                    break;

                case CriteriaFieldType.Created:
                    value = task.Created;
                    break;

                case CriteriaFieldType.Critical:
                    value = task.Critical;
                    break;

                // Date1 to Date10 are returned raw, unlike ConstraintDate, so their runtime type
                // is whatever the task property holds.
                case CriteriaFieldType.Date1:
                    value = task.Date1;
                    break;

                case CriteriaFieldType.Date2:
                    value = task.Date2;
                    break;

                case CriteriaFieldType.Date3:
                    value = task.Date3;
                    break;

                case CriteriaFieldType.Date4:
                    value = task.Date4;
                    break;

                case CriteriaFieldType.Date5:
                    value = task.Date5;
                    break;

                case CriteriaFieldType.Date6:
                    value = task.Date6;
                    break;

                case CriteriaFieldType.Date7:
                    value = task.Date7;
                    break;

                case CriteriaFieldType.Date8:
                    value = task.Date8;
                    break;

                case CriteriaFieldType.Date9:
                    value = task.Date9;
                    break;

                case CriteriaFieldType.Date10:
                    value = task.Date10;
                    break;

                // Duration1 to Duration10 come back in the task's own form. The minute converter
                // above is not applied, so a caller that needs minutes has to convert them itself.
                case CriteriaFieldType.Duration1:
                    value = task.Duration1;
                    break;

                case CriteriaFieldType.Duration2:
                    value = task.Duration2;
                    break;

                case CriteriaFieldType.Duration3:
                    value = task.Duration3;
                    break;

                case CriteriaFieldType.Duration4:
                    value = task.Duration4;
                    break;

                case CriteriaFieldType.Duration5:
                    value = task.Duration5;
                    break;

                case CriteriaFieldType.Duration6:
                    value = task.Duration6;
                    break;

                case CriteriaFieldType.Duration7:
                    value = task.Duration7;
                    break;

                case CriteriaFieldType.Duration8:
                    value = task.Duration8;
                    break;

                case CriteriaFieldType.Duration9:
                    value = task.Duration9;
                    break;

                case CriteriaFieldType.Duration10:
                    value = task.Duration10;
                    break;

                // DurationEstimated1 to DurationEstimated10 are separate properties from the
                // matching DurationN values and are read independently of them.
                case CriteriaFieldType.DurationEstimated1:
                    value = task.DurationEstimated1;
                    break;

                case CriteriaFieldType.DurationEstimated2:
                    value = task.DurationEstimated2;
                    break;

                case CriteriaFieldType.DurationEstimated3:
                    value = task.DurationEstimated3;
                    break;

                case CriteriaFieldType.DurationEstimated4:
                    value = task.DurationEstimated4;
                    break;

                case CriteriaFieldType.DurationEstimated5:
                    value = task.DurationEstimated5;
                    break;

                case CriteriaFieldType.DurationEstimated6:
                    value = task.DurationEstimated6;
                    break;

                case CriteriaFieldType.DurationEstimated7:
                    value = task.DurationEstimated7;
                    break;

                case CriteriaFieldType.DurationEstimated8:
                    value = task.DurationEstimated8;
                    break;

                case CriteriaFieldType.DurationEstimated9:
                    value = task.DurationEstimated9;
                    break;

                case CriteriaFieldType.DurationEstimated10:
                    value = task.DurationEstimated10;
                    break;

                // DurationVariance, EarlyFinish, EarlyStart and the plain Finish pass straight
                // through.
                case CriteriaFieldType.DurationVariance:
                    value = task.DurationVariance;
                    break;

                case CriteriaFieldType.EarlyFinish:
                    value = task.EarlyFinish;
                    break;

                case CriteriaFieldType.EarlyStart:
                    value = task.EarlyStart;
                    break;

                case CriteriaFieldType.Finish:
                    value = task.Finish;
                    break;

                // Finish1 to Finish10 map one to one onto the numbered task properties and are
                // distinct from the plain Finish above.
                case CriteriaFieldType.Finish1:
                    value = task.Finish1;
                    break;

                case CriteriaFieldType.Finish2:
                    value = task.Finish2;
                    break;

                case CriteriaFieldType.Finish3:
                    value = task.Finish3;
                    break;

                case CriteriaFieldType.Finish4:
                    value = task.Finish4;
                    break;

                case CriteriaFieldType.Finish5:
                    value = task.Finish5;
                    break;

                case CriteriaFieldType.Finish6:
                    value = task.Finish6;
                    break;

                case CriteriaFieldType.Finish7:
                    value = task.Finish7;
                    break;

                case CriteriaFieldType.Finish8:
                    value = task.Finish8;
                    break;

                case CriteriaFieldType.Finish9:
                    value = task.Finish9;
                    break;

                case CriteriaFieldType.Finish10:
                    value = task.Finish10;
                    break;

                // FinishSlack and FinishVariance are read directly, with no unit conversion.
                case CriteriaFieldType.FinishSlack:
                    value = task.FinishSlack;
                    break;

                case CriteriaFieldType.FinishVariance:
                    value = task.FinishVariance;
                    break;

                // There are twenty flag slots, Flag1 to Flag20, and each reads its own
                // same-numbered task property.
                case CriteriaFieldType.Flag1:
                    value = task.Flag1;
                    break;

                case CriteriaFieldType.Flag2:
                    value = task.Flag2;
                    break;

                case CriteriaFieldType.Flag3:
                    value = task.Flag3;
                    break;

                case CriteriaFieldType.Flag4:
                    value = task.Flag4;
                    break;

                case CriteriaFieldType.Flag5:
                    value = task.Flag5;
                    break;

                case CriteriaFieldType.Flag6:
                    value = task.Flag6;
                    break;

                case CriteriaFieldType.Flag7:
                    value = task.Flag7;
                    break;

                case CriteriaFieldType.Flag8:
                    value = task.Flag8;
                    break;

                case CriteriaFieldType.Flag9:
                    value = task.Flag9;
                    break;

                case CriteriaFieldType.Flag10:
                    value = task.Flag10;
                    break;

                case CriteriaFieldType.Flag11:
                    value = task.Flag11;
                    break;

                case CriteriaFieldType.Flag12:
                    value = task.Flag12;
                    break;

                case CriteriaFieldType.Flag13:
                    value = task.Flag13;
                    break;

                case CriteriaFieldType.Flag14:
                    value = task.Flag14;
                    break;

                case CriteriaFieldType.Flag15:
                    value = task.Flag15;
                    break;

                case CriteriaFieldType.Flag16:
                    value = task.Flag16;
                    break;

                case CriteriaFieldType.Flag17:
                    value = task.Flag17;
                    break;

                case CriteriaFieldType.Flag18:
                    value = task.Flag18;
                    break;

                case CriteriaFieldType.Flag19:
                    value = task.Flag19;
                    break;

                case CriteriaFieldType.Flag20:
                    value = task.Flag20;
                    break;

                case CriteriaFieldType.FreeSlack:
                    value = task.FreeSlack;
                    break;

                // ID is converted with ToString(), while UniqueID further down keeps its own type.
                // For example, ID 10 becomes "10", which would sort before "9" if the two were
                // compared as text.
                case CriteriaFieldType.ID:
                    value = task.ID.ToString();
                    break;

                case CriteriaFieldType.LateFinish:
                    value = task.LateFinish;
                    break;

                case CriteriaFieldType.LateStart:
                    value = task.LateStart;
                    break;

                // The leveling settings, LevelingDelay and LinkedFields are returned unchanged.
                case CriteriaFieldType.LevelIndividualAssignments:
                    value = task.LevelIndividualAssignments;
                    break;

                case CriteriaFieldType.LevelingCanSplit:
                    value = task.LevelingCanSplit;
                    break;

                case CriteriaFieldType.LevelingDelay:
                    value = task.LevelingDelay;
                    break;

                case CriteriaFieldType.LinkedFields:
                    value = task.LinkedFields;
                    break;

                case CriteriaFieldType.Marked:
                    value = task.Marked;
                    break;

                case CriteriaFieldType.Milestone:
                    value = task.Milestone;
                    break;

                // Name and Notes are read as they are, so a null or empty value on the task
                // reaches the caller unchanged.
                case CriteriaFieldType.Name:
                    value = task.Name;
                    break;

                case CriteriaFieldType.Notes:
                    value = task.Notes;
                    break;

                // Number1 to Number20 follow the same one-to-one numbered pattern as the cost and
                // flag slots.
                case CriteriaFieldType.Number1:
                    value = task.Number1;
                    break;

                case CriteriaFieldType.Number2:
                    value = task.Number2;
                    break;

                case CriteriaFieldType.Number3:
                    value = task.Number3;
                    break;

                case CriteriaFieldType.Number4:
                    value = task.Number4;
                    break;

                case CriteriaFieldType.Number5:
                    value = task.Number5;
                    break;

                case CriteriaFieldType.Number6:
                    value = task.Number6;
                    break;

                case CriteriaFieldType.Number7:
                    value = task.Number7;
                    break;

                case CriteriaFieldType.Number8:
                    value = task.Number8;
                    break;

                case CriteriaFieldType.Number9:
                    value = task.Number9;
                    break;

                case CriteriaFieldType.Number10:
                    value = task.Number10;
                    break;

                case CriteriaFieldType.Number11:
                    value = task.Number11;
                    break;

                case CriteriaFieldType.Number12:
                    value = task.Number12;
                    break;

                case CriteriaFieldType.Number13:
                    value = task.Number13;
                    break;

                case CriteriaFieldType.Number14:
                    value = task.Number14;
                    break;

                case CriteriaFieldType.Number15:
                    value = task.Number15;
                    break;

                case CriteriaFieldType.Number16:
                    value = task.Number16;
                    break;

                case CriteriaFieldType.Number17:
                    value = task.Number17;
                    break;

                case CriteriaFieldType.Number18:
                    value = task.Number18;
                    break;

                case CriteriaFieldType.Number19:
                    value = task.Number19;
                    break;

                case CriteriaFieldType.Number20:
                    value = task.Number20;
                    break;

                // OutlineCode1 to OutlineCode10, and then OutlineNumber, pass through without
                // change.
                case CriteriaFieldType.OutlineCode1:
                    value = task.OutlineCode1;
                    break;

                case CriteriaFieldType.OutlineCode2:
                    value = task.OutlineCode2;
                    break;

                case CriteriaFieldType.OutlineCode3:
                    value = task.OutlineCode3;
                    break;

                case CriteriaFieldType.OutlineCode4:
                    value = task.OutlineCode4;
                    break;

                case CriteriaFieldType.OutlineCode5:
                    value = task.OutlineCode5;
                    break;

                case CriteriaFieldType.OutlineCode6:
                    value = task.OutlineCode6;
                    break;

                case CriteriaFieldType.OutlineCode7:
                    value = task.OutlineCode7;
                    break;

                case CriteriaFieldType.OutlineCode8:
                    value = task.OutlineCode8;
                    break;

                case CriteriaFieldType.OutlineCode9:
                    value = task.OutlineCode9;
                    break;

                case CriteriaFieldType.OutlineCode10:
                    value = task.OutlineCode10;
                    break;

                case CriteriaFieldType.OutlineNumber:
                    value = task.OutlineNumber;
                    break;

                case CriteriaFieldType.Overallocated:
                    value = task.Overallocated;
                    break;

                case CriteriaFieldType.OvertimeCost:
                    value = task.OvertimeCost;
                    break;

                case CriteriaFieldType.OvertimeWork:
                    value = task.OvertimeWork;
                    break;

                // Predecessors, Successors and their UniqueID and WBS variants are returned in
                // whatever form the task holds them; nothing here parses them.
                case CriteriaFieldType.Predecessors:
                    value = task.Predecessors;
                    break;

                case CriteriaFieldType.PreleveledFinish:
                    value = task.PreleveledFinish;
                    break;

                case CriteriaFieldType.PreleveledStart:
                    value = task.PreleveledStart;
                    break;

                // Priority and Project come back exactly as the task holds them.
                case CriteriaFieldType.Priority:
                    value = task.Priority;
                    break;

                case CriteriaFieldType.Project:
                    value = task.Project;
                    break;

                case CriteriaFieldType.Recurring:
                    value = task.Recurring;
                    break;

                case CriteriaFieldType.RegularWork:
                    value = task.RegularWork;
                    break;

                // The remaining cost, duration and work figures are returned without unit
                // conversion, like the actual and baseline groups.
                case CriteriaFieldType.RemainingCost:
                    value = task.RemainingCost;
                    break;

                case CriteriaFieldType.RemainingDuration:
                    value = task.RemainingDuration;
                    break;

                case CriteriaFieldType.RemainingOvertimeCost:
                    value = task.RemainingOvertimeCost;
                    break;

                case CriteriaFieldType.RemainingOvertimeWork:
                    value = task.RemainingOvertimeWork;
                    break;

                case CriteriaFieldType.RemainingWork:
                    value = task.RemainingWork;
                    break;

                // ResourceInitials and ResourceNames are read directly from the task.
                case CriteriaFieldType.ResourceInitials:
                    value = task.ResourceInitials;
                    break;

                case CriteriaFieldType.ResourceNames:
                    value = task.ResourceNames;
                    break;

                case CriteriaFieldType.Resume:
                    value = task.Resume;
                    break;

                case CriteriaFieldType.Rollup:
                    value = task.Rollup;
                    break;

                // Start and Start1 to Start10 mirror the Finish group: the plain value comes
                // first, then the ten numbered slots.
                case CriteriaFieldType.Start:
                    value = task.Start;
                    break;

                case CriteriaFieldType.Start1:
                    value = task.Start1;
                    break;

                case CriteriaFieldType.Start2:
                    value = task.Start2;
                    break;

                case CriteriaFieldType.Start3:
                    value = task.Start3;
                    break;

                case CriteriaFieldType.Start4:
                    value = task.Start4;
                    break;

                case CriteriaFieldType.Start5:
                    value = task.Start5;
                    break;

                case CriteriaFieldType.Start6:
                    value = task.Start6;
                    break;

                case CriteriaFieldType.Start7:
                    value = task.Start7;
                    break;

                case CriteriaFieldType.Start8:
                    value = task.Start8;
                    break;

                case CriteriaFieldType.Start9:
                    value = task.Start9;
                    break;

                case CriteriaFieldType.Start10:
                    value = task.Start10;
                    break;

                case CriteriaFieldType.StartSlack:
                    value = task.StartSlack;
                    break;

                case CriteriaFieldType.StartVariance:
                    value = task.StartVariance;
                    break;

                // Stop, Subproject, Successors and Summary follow, with no conversion.
                case CriteriaFieldType.Stop:
                    value = task.Stop;
                    break;

                case CriteriaFieldType.Subproject:
                    value = task.Subproject;
                    break;

                case CriteriaFieldType.Successors:
                    value = task.Successors;
                    break;

                case CriteriaFieldType.Summary:
                    value = task.Summary;
                    break;

                // Text1 to Text30 form the largest numbered group, and each case reads the
                // same-numbered property.
                case CriteriaFieldType.Text1:
                    value = task.Text1;
                    break;

                case CriteriaFieldType.Text2:
                    value = task.Text2;
                    break;

                case CriteriaFieldType.Text3:
                    value = task.Text3;
                    break;

                case CriteriaFieldType.Text4:
                    value = task.Text4;
                    break;

                case CriteriaFieldType.Text5:
                    value = task.Text5;
                    break;

                case CriteriaFieldType.Text6:
                    value = task.Text6;
                    break;

                case CriteriaFieldType.Text7:
                    value = task.Text7;
                    break;

                case CriteriaFieldType.Text8:
                    value = task.Text8;
                    break;

                case CriteriaFieldType.Text9:
                    value = task.Text9;
                    break;

                case CriteriaFieldType.Text10:
                    value = task.Text10;
                    break;

                case CriteriaFieldType.Text11:
                    value = task.Text11;
                    break;

                case CriteriaFieldType.Text12:
                    value = task.Text12;
                    break;

                case CriteriaFieldType.Text13:
                    value = task.Text13;
                    break;

                case CriteriaFieldType.Text14:
                    value = task.Text14;
                    break;

                case CriteriaFieldType.Text15:
                    value = task.Text15;
                    break;

                case CriteriaFieldType.Text16:
                    value = task.Text16;
                    break;

                case CriteriaFieldType.Text17:
                    value = task.Text17;
                    break;

                case CriteriaFieldType.Text18:
                    value = task.Text18;
                    break;

                case CriteriaFieldType.Text19:
                    value = task.Text19;
                    break;

                case CriteriaFieldType.Text20:
                    value = task.Text20;
                    break;

                case CriteriaFieldType.Text21:
                    value = task.Text21;
                    break;

                case CriteriaFieldType.Text22:
                    value = task.Text22;
                    break;

                case CriteriaFieldType.Text23:
                    value = task.Text23;
                    break;

                case CriteriaFieldType.Text24:
                    value = task.Text24;
                    break;

                case CriteriaFieldType.Text25:
                    value = task.Text25;
                    break;

                case CriteriaFieldType.Text26:
                    value = task.Text26;
                    break;

                case CriteriaFieldType.Text27:
                    value = task.Text27;
                    break;

                case CriteriaFieldType.Text28:
                    value = task.Text28;
                    break;

                case CriteriaFieldType.Text29:
                    value = task.Text29;
                    break;

                case CriteriaFieldType.Text30:
                    value = task.Text30;
                    break;

                // TotalSlack is returned raw, like FinishSlack and StartSlack.
                case CriteriaFieldType.TotalSlack:
                    value = task.TotalSlack;
                    break;

                // UniqueID keeps the task property's own type, unlike ID, which is turned into a
                // string above.
                case CriteriaFieldType.UniqueID:
                    value = task.UniqueID;
                    break;

                case CriteriaFieldType.UniqueIDPredecessors:
                    value = task.UniqueIDPredecessors;
                    break;

                case CriteriaFieldType.UniqueIDSuccessors:
                    value = task.UniqueIDSuccessors;
                    break;

                case CriteriaFieldType.VAC:
                    value = task.VAC;
                    break;

                // WBS and its predecessor and successor variants pass through unchanged.
                case CriteriaFieldType.WBS:
                    value = task.WBS;
                    break;

                case CriteriaFieldType.WBSPredecessors:
                    value = task.WBSPredecessors;
                    break;

                case CriteriaFieldType.WBSSuccessors:
                    value = task.WBSSuccessors;
                    break;

                // Work and WorkVariance close the list. Like every case except ConstraintType,
                // ConstraintDate and ID, they return the property unconverted.
                case CriteriaFieldType.Work:
                    value = task.Work;
                    break;

                case CriteriaFieldType.WorkVariance:
                    value = task.WorkVariance;
                    break;
            }
            // Null here means either that no case matched or that the chosen property was itself
            // null.
            return value;
        }
    }
}
