namespace ProjectTaskDriver
{
    using pelnotec;
    using SPACommon;
    using System;

    /// <summary>
    /// Static helpers used by the rule checks: one turns a duration of any unit into minutes, the
    /// other reads the task field chosen by a criteria definition.
    /// </summary>
    public class ProjectTaskDriverUtils
    {
        /// <summary>
        /// Always rounds to whole minutes; use the three-argument overload to keep fractions.
        /// </summary>
        public static double ConvertPELNOTECDurationValue(TimeValue timeValue, double hoursPerDay)
        {
            return ConvertPELNOTECDurationValue(timeValue, hoursPerDay, true);
        }

        /// <summary>
        /// Converts a duration to minutes. Working units (Day, Hour, Week, Month) follow the plan's
        /// hoursPerDay; elapsed units count calendar time at 1440 minutes per day.
        /// </summary>
        public static double ConvertPELNOTECDurationValue(TimeValue timeValue, double hoursPerDay, bool round)
        {
            // Any TimeValue subtype not tested below is passed through unscaled, so its Value is
            // treated as minutes already. A new unit type needs its own branch here or it comes
            // back wrong by a factor.
            double num = timeValue.Value;
            // Minutes in one calendar day (24 * 60), used only by the elapsed units.
            double num2 = 1440.0;
            // The type checks are exact, not "is", so a subclass of Day or the other units falls
            // through unscaled. Only one branch can match for a given object.
            if (timeValue.GetType() == typeof(Day))
            {
                // With hoursPerDay 8, 2 days gives 2 * 8 * 60 = 960 minutes. A hoursPerDay of zero
                // turns every working-unit duration into zero.
                num *= hoursPerDay * 60.0;
            }
            if (timeValue.GetType() == typeof(Hour))
            {
                num *= 60.0;
            }
            if (timeValue.GetType() == typeof(Week))
            {
                // A working week is fixed at five working days here, whatever the project calendar
                // says. With 8 hours per day, 1 week gives 8 * 60 * 5 = 2400 minutes.
                num *= (hoursPerDay * 60.0) * 5.0;
            }
            if (timeValue.GetType() == typeof(Month))
            {
                // A working month is fixed at four five-day weeks, so 20 working days. With 8
                // hours per day, 1 month gives 9600 minutes.
                num *= ((hoursPerDay * 60.0) * 5.0) * 4.0;
            }
            if (timeValue.GetType() == typeof(ElapsedHour))
            {
                num *= 60.0;
            }
            if (timeValue.GetType() == typeof(ElapsedDay))
            {
                num *= num2;
            }
            if (timeValue.GetType() == typeof(ElapsedWeek))
            {
                // An elapsed week is 7 * 1440 = 10080 minutes.
                num *= num2 * 7.0;
            }
            if (timeValue.GetType() == typeof(ElapsedMonth))
            {
                // An elapsed month is fixed at 30 calendar days, so 1 elapsed month gives 43200
                // minutes.
                num *= num2 * 30.0;
            }
            if (timeValue.GetType() == typeof(ElapsedYear))
            {
                // An elapsed year is fixed at 365 days, so leap years are not counted. 1 elapsed
                // year gives 525600 minutes.
                num *= num2 * 365.0;
            }
            // Math.Round uses banker's rounding by default, so 2.5 minutes becomes 2 and 3.5
            // becomes 4.
            if (round)
            {
                num = Math.Round(num);
            }
            return num;
        }

        /// <summary>
        /// Reads the task field named by fieldDefinition.FieldType and returns it boxed, so the
        /// caller must cast it to the field's own type. A field type with no case here returns
        /// null, so a new CriteriaFieldType value needs a case added to be read at all.
        /// </summary>
        public static object ExtractProjectField(CriteriaFieldDefinition fieldDefinition, IBelrovelTask task)
        {
            // Stays null for any field type not listed below.
            object obj2 = null;
            switch (fieldDefinition.FieldType)
            {
                case CriteriaFieldType.ACWP:
                    obj2 = task.ACWP;
                    break;

                case CriteriaFieldType.BCWP:
                    obj2 = task.BCWP;
                    break;

                case CriteriaFieldType.BCWS:
                    obj2 = task.BCWS;
                    break;

                case CriteriaFieldType.Cost1:
                    obj2 = task.Cost1;
                    break;

                case CriteriaFieldType.Cost2:
                    obj2 = task.Cost2;
                    break;

                case CriteriaFieldType.Cost3:
                    obj2 = task.Cost3;
                    break;

                case CriteriaFieldType.Cost4:
                    obj2 = task.Cost4;
                    break;

                case CriteriaFieldType.Cost5:
                    obj2 = task.Cost5;
                    break;

                case CriteriaFieldType.Cost6:
                    obj2 = task.Cost6;
                    break;

                case CriteriaFieldType.Cost7:
                    obj2 = task.Cost7;
                    break;

                case CriteriaFieldType.Cost8:
                    obj2 = task.Cost8;
                    break;

                case CriteriaFieldType.Cost9:
                    obj2 = task.Cost9;
                    break;

                case CriteriaFieldType.Cost10:
                    obj2 = task.Cost10;
                    break;

                case CriteriaFieldType.ActualDuration:
                    obj2 = task.ActualDuration;
                    break;

                case CriteriaFieldType.ActualFinish:
                    obj2 = task.ActualFinish;
                    break;

                case CriteriaFieldType.ActualOvertimeCost:
                    obj2 = task.ActualOvertimeCost;
                    break;

                case CriteriaFieldType.ActualOvertimeWork:
                    obj2 = task.ActualOvertimeWork;
                    break;

                case CriteriaFieldType.ActualStart:
                    obj2 = task.ActualStart;
                    break;

                case CriteriaFieldType.ActualWork:
                    obj2 = task.ActualWork;
                    break;

                case CriteriaFieldType.BaselineCost:
                    obj2 = task.BaselineCost;
                    break;

                case CriteriaFieldType.BaselineDuration:
                    obj2 = task.BaselineDuration;
                    break;

                case CriteriaFieldType.BaselineDurationEstimated:
                    obj2 = task.BaselineDurationEstimated;
                    break;

                case CriteriaFieldType.BaselineFinish:
                    obj2 = task.BaselineFinish;
                    break;

                case CriteriaFieldType.BaselineStart:
                    obj2 = task.BaselineStart;
                    break;

                case CriteriaFieldType.BaselineWork:
                    obj2 = task.BaselineWork;
                    break;

                // Normalised to int so the constraint type compares as a number, whatever type the
                // task property has.
                case CriteriaFieldType.ConstraintType:
                    obj2 = Convert.ToInt32(task.ConstraintType);
                    break;

                // Normalised to DateTime. Convert.ToDateTime throws when the value cannot be read
                // as a date, and returns DateTime.MinValue when it is null.
                case CriteriaFieldType.ConstraintDate:
                    obj2 = Convert.ToDateTime(task.ConstraintDate);
                    break;

                case CriteriaFieldType.CostVariance:
                    obj2 = task.CostVariance;
                    break;

                case CriteriaFieldType.Created:
                    obj2 = task.Created;
                    break;

                case CriteriaFieldType.Critical:
                    obj2 = task.Critical;
                    break;

                case CriteriaFieldType.Date1:
                    obj2 = task.Date1;
                    break;

                case CriteriaFieldType.Date2:
                    obj2 = task.Date2;
                    break;

                case CriteriaFieldType.Date3:
                    obj2 = task.Date3;
                    break;

                case CriteriaFieldType.Date4:
                    obj2 = task.Date4;
                    break;

                case CriteriaFieldType.Date5:
                    obj2 = task.Date5;
                    break;

                case CriteriaFieldType.Date6:
                    obj2 = task.Date6;
                    break;

                case CriteriaFieldType.Date7:
                    obj2 = task.Date7;
                    break;

                case CriteriaFieldType.Date8:
                    obj2 = task.Date8;
                    break;

                case CriteriaFieldType.Date9:
                    obj2 = task.Date9;
                    break;

                case CriteriaFieldType.Date10:
                    obj2 = task.Date10;
                    break;

                case CriteriaFieldType.Duration1:
                    obj2 = task.Duration1;
                    break;

                case CriteriaFieldType.Duration2:
                    obj2 = task.Duration2;
                    break;

                case CriteriaFieldType.Duration3:
                    obj2 = task.Duration3;
                    break;

                case CriteriaFieldType.Duration4:
                    obj2 = task.Duration4;
                    break;

                case CriteriaFieldType.Duration5:
                    obj2 = task.Duration5;
                    break;

                case CriteriaFieldType.Duration6:
                    obj2 = task.Duration6;
                    break;

                case CriteriaFieldType.Duration7:
                    obj2 = task.Duration7;
                    break;

                case CriteriaFieldType.Duration8:
                    obj2 = task.Duration8;
                    break;

                case CriteriaFieldType.Duration9:
                    obj2 = task.Duration9;
                    break;

                case CriteriaFieldType.Duration10:
                    obj2 = task.Duration10;
                    break;

                case CriteriaFieldType.DurationEstimated1:
                    obj2 = task.DurationEstimated1;
                    break;

                case CriteriaFieldType.DurationEstimated2:
                    obj2 = task.DurationEstimated2;
                    break;

                case CriteriaFieldType.DurationEstimated3:
                    obj2 = task.DurationEstimated3;
                    break;

                case CriteriaFieldType.DurationEstimated4:
                    obj2 = task.DurationEstimated4;
                    break;

                case CriteriaFieldType.DurationEstimated5:
                    obj2 = task.DurationEstimated5;
                    break;

                case CriteriaFieldType.DurationEstimated6:
                    obj2 = task.DurationEstimated6;
                    break;

                case CriteriaFieldType.DurationEstimated7:
                    obj2 = task.DurationEstimated7;
                    break;

                case CriteriaFieldType.DurationEstimated8:
                    obj2 = task.DurationEstimated8;
                    break;

                case CriteriaFieldType.DurationEstimated9:
                    obj2 = task.DurationEstimated9;
                    break;

                case CriteriaFieldType.DurationEstimated10:
                    obj2 = task.DurationEstimated10;
                    break;

                case CriteriaFieldType.DurationVariance:
                    obj2 = task.DurationVariance;
                    break;

                case CriteriaFieldType.EarlyFinish:
                    obj2 = task.EarlyFinish;
                    break;

                case CriteriaFieldType.EarlyStart:
                    obj2 = task.EarlyStart;
                    break;

                case CriteriaFieldType.Finish:
                    obj2 = task.Finish;
                    break;

                case CriteriaFieldType.Finish1:
                    obj2 = task.Finish1;
                    break;

                case CriteriaFieldType.Finish2:
                    obj2 = task.Finish2;
                    break;

                case CriteriaFieldType.Finish3:
                    obj2 = task.Finish3;
                    break;

                case CriteriaFieldType.Finish4:
                    obj2 = task.Finish4;
                    break;

                case CriteriaFieldType.Finish5:
                    obj2 = task.Finish5;
                    break;

                case CriteriaFieldType.Finish6:
                    obj2 = task.Finish6;
                    break;

                case CriteriaFieldType.Finish7:
                    obj2 = task.Finish7;
                    break;

                case CriteriaFieldType.Finish8:
                    obj2 = task.Finish8;
                    break;

                case CriteriaFieldType.Finish9:
                    obj2 = task.Finish9;
                    break;

                case CriteriaFieldType.Finish10:
                    obj2 = task.Finish10;
                    break;

                case CriteriaFieldType.FinishSlack:
                    obj2 = task.FinishSlack;
                    break;

                case CriteriaFieldType.FinishVariance:
                    obj2 = task.FinishVariance;
                    break;

                case CriteriaFieldType.Flag1:
                    obj2 = task.Flag1;
                    break;

                case CriteriaFieldType.Flag2:
                    obj2 = task.Flag2;
                    break;

                case CriteriaFieldType.Flag3:
                    obj2 = task.Flag3;
                    break;

                case CriteriaFieldType.Flag4:
                    obj2 = task.Flag4;
                    break;

                case CriteriaFieldType.Flag5:
                    obj2 = task.Flag5;
                    break;

                case CriteriaFieldType.Flag6:
                    obj2 = task.Flag6;
                    break;

                case CriteriaFieldType.Flag7:
                    obj2 = task.Flag7;
                    break;

                case CriteriaFieldType.Flag8:
                    obj2 = task.Flag8;
                    break;

                case CriteriaFieldType.Flag9:
                    obj2 = task.Flag9;
                    break;

                case CriteriaFieldType.Flag10:
                    obj2 = task.Flag10;
                    break;

                case CriteriaFieldType.Flag11:
                    obj2 = task.Flag11;
                    break;

                case CriteriaFieldType.Flag12:
                    obj2 = task.Flag12;
                    break;

                case CriteriaFieldType.Flag13:
                    obj2 = task.Flag13;
                    break;

                case CriteriaFieldType.Flag14:
                    obj2 = task.Flag14;
                    break;

                case CriteriaFieldType.Flag15:
                    obj2 = task.Flag15;
                    break;

                case CriteriaFieldType.Flag16:
                    obj2 = task.Flag16;
                    break;

                case CriteriaFieldType.Flag17:
                    obj2 = task.Flag17;
                    break;

                case CriteriaFieldType.Flag18:
                    obj2 = task.Flag18;
                    break;

                case CriteriaFieldType.Flag19:
                    obj2 = task.Flag19;
                    break;

                case CriteriaFieldType.Flag20:
                    obj2 = task.Flag20;
                    break;

                case CriteriaFieldType.FreeSlack:
                    obj2 = task.FreeSlack;
                    break;

                // ID alone is returned as a string, unlike UniqueID further down, so rules on ID
                // compare as text: "10" sorts before "9".
                case CriteriaFieldType.ID:
                    obj2 = task.ID.ToString();
                    break;

                case CriteriaFieldType.LateFinish:
                    obj2 = task.LateFinish;
                    break;

                case CriteriaFieldType.LateStart:
                    obj2 = task.LateStart;
                    break;

                case CriteriaFieldType.LevelIndividualAssignments:
                    obj2 = task.LevelIndividualAssignments;
                    break;

                case CriteriaFieldType.LevelingCanSplit:
                    obj2 = task.LevelingCanSplit;
                    break;

                case CriteriaFieldType.LevelingDelay:
                    obj2 = task.LevelingDelay;
                    break;

                case CriteriaFieldType.LinkedFields:
                    obj2 = task.LinkedFields;
                    break;

                case CriteriaFieldType.Marked:
                    obj2 = task.Marked;
                    break;

                case CriteriaFieldType.Milestone:
                    obj2 = task.Milestone;
                    break;

                case CriteriaFieldType.Name:
                    obj2 = task.Name;
                    break;

                case CriteriaFieldType.Notes:
                    obj2 = task.Notes;
                    break;

                case CriteriaFieldType.Number1:
                    obj2 = task.Number1;
                    break;

                case CriteriaFieldType.Number2:
                    obj2 = task.Number2;
                    break;

                case CriteriaFieldType.Number3:
                    obj2 = task.Number3;
                    break;

                case CriteriaFieldType.Number4:
                    obj2 = task.Number4;
                    break;

                case CriteriaFieldType.Number5:
                    obj2 = task.Number5;
                    break;

                case CriteriaFieldType.Number6:
                    obj2 = task.Number6;
                    break;

                case CriteriaFieldType.Number7:
                    obj2 = task.Number7;
                    break;

                case CriteriaFieldType.Number8:
                    obj2 = task.Number8;
                    break;

                case CriteriaFieldType.Number9:
                    obj2 = task.Number9;
                    break;

                case CriteriaFieldType.Number10:
                    obj2 = task.Number10;
                    break;

                case CriteriaFieldType.Number11:
                    obj2 = task.Number11;
                    break;

                case CriteriaFieldType.Number12:
                    obj2 = task.Number12;
                    break;

                case CriteriaFieldType.Number13:
                    obj2 = task.Number13;
                    break;

                case CriteriaFieldType.Number14:
                    obj2 = task.Number14;
                    break;

                case CriteriaFieldType.Number15:
                    obj2 = task.Number15;
                    break;

                case CriteriaFieldType.Number16:
                    obj2 = task.Number16;
                    break;

                case CriteriaFieldType.Number17:
                    obj2 = task.Number17;
                    break;

                case CriteriaFieldType.Number18:
                    obj2 = task.Number18;
                    break;

                case CriteriaFieldType.Number19:
                    obj2 = task.Number19;
                    break;

                case CriteriaFieldType.Number20:
                    obj2 = task.Number20;
                    break;

                case CriteriaFieldType.OutlineCode1:
                    obj2 = task.OutlineCode1;
                    break;

                case CriteriaFieldType.OutlineCode2:
                    obj2 = task.OutlineCode2;
                    break;

                case CriteriaFieldType.OutlineCode3:
                    obj2 = task.OutlineCode3;
                    break;

                case CriteriaFieldType.OutlineCode4:
                    obj2 = task.OutlineCode4;
                    break;

                case CriteriaFieldType.OutlineCode5:
                    obj2 = task.OutlineCode5;
                    break;

                case CriteriaFieldType.OutlineCode6:
                    obj2 = task.OutlineCode6;
                    break;

                case CriteriaFieldType.OutlineCode7:
                    obj2 = task.OutlineCode7;
                    break;

                case CriteriaFieldType.OutlineCode8:
                    obj2 = task.OutlineCode8;
                    break;

                case CriteriaFieldType.OutlineCode9:
                    obj2 = task.OutlineCode9;
                    break;

                case CriteriaFieldType.OutlineCode10:
                    obj2 = task.OutlineCode10;
                    break;

                case CriteriaFieldType.OutlineNumber:
                    obj2 = task.OutlineNumber;
                    break;

                case CriteriaFieldType.Overallocated:
                    obj2 = task.Overallocated;
                    break;

                case CriteriaFieldType.OvertimeCost:
                    obj2 = task.OvertimeCost;
                    break;

                case CriteriaFieldType.OvertimeWork:
                    obj2 = task.OvertimeWork;
                    break;

                case CriteriaFieldType.Predecessors:
                    obj2 = task.Predecessors;
                    break;

                case CriteriaFieldType.PreleveledFinish:
                    obj2 = task.PreleveledFinish;
                    break;

                case CriteriaFieldType.PreleveledStart:
                    obj2 = task.PreleveledStart;
                    break;

                case CriteriaFieldType.Priority:
                    obj2 = task.Priority;
                    break;

                case CriteriaFieldType.Project:
                    obj2 = task.Project;
                    break;

                case CriteriaFieldType.Recurring:
                    obj2 = task.Recurring;
                    break;

                case CriteriaFieldType.RegularWork:
                    obj2 = task.RegularWork;
                    break;

                case CriteriaFieldType.RemainingCost:
                    obj2 = task.RemainingCost;
                    break;

                case CriteriaFieldType.RemainingDuration:
                    obj2 = task.RemainingDuration;
                    break;

                case CriteriaFieldType.RemainingOvertimeCost:
                    obj2 = task.RemainingOvertimeCost;
                    break;

                case CriteriaFieldType.RemainingOvertimeWork:
                    obj2 = task.RemainingOvertimeWork;
                    break;

                case CriteriaFieldType.RemainingWork:
                    obj2 = task.RemainingWork;
                    break;

                case CriteriaFieldType.ResourceInitials:
                    obj2 = task.ResourceInitials;
                    break;

                case CriteriaFieldType.ResourceNames:
                    obj2 = task.ResourceNames;
                    break;

                case CriteriaFieldType.Resume:
                    obj2 = task.Resume;
                    break;

                case CriteriaFieldType.Rollup:
                    obj2 = task.Rollup;
                    break;

                case CriteriaFieldType.Start:
                    obj2 = task.Start;
                    break;

                case CriteriaFieldType.Start1:
                    obj2 = task.Start1;
                    break;

                case CriteriaFieldType.Start2:
                    obj2 = task.Start2;
                    break;

                case CriteriaFieldType.Start3:
                    obj2 = task.Start3;
                    break;

                case CriteriaFieldType.Start4:
                    obj2 = task.Start4;
                    break;

                case CriteriaFieldType.Start5:
                    obj2 = task.Start5;
                    break;

                case CriteriaFieldType.Start6:
                    obj2 = task.Start6;
                    break;

                case CriteriaFieldType.Start7:
                    obj2 = task.Start7;
                    break;

                case CriteriaFieldType.Start8:
                    obj2 = task.Start8;
                    break;

                case CriteriaFieldType.Start9:
                    obj2 = task.Start9;
                    break;

                case CriteriaFieldType.Start10:
                    obj2 = task.Start10;
                    break;

                case CriteriaFieldType.StartSlack:
                    obj2 = task.StartSlack;
                    break;

                case CriteriaFieldType.StartVariance:
                    obj2 = task.StartVariance;
                    break;

                case CriteriaFieldType.Stop:
                    obj2 = task.Stop;
                    break;

                case CriteriaFieldType.Subproject:
                    obj2 = task.Subproject;
                    break;

                case CriteriaFieldType.Successors:
                    obj2 = task.Successors;
                    break;

                case CriteriaFieldType.Summary:
                    obj2 = task.Summary;
                    break;

                case CriteriaFieldType.Text1:
                    obj2 = task.Text1;
                    break;

                case CriteriaFieldType.Text2:
                    obj2 = task.Text2;
                    break;

                case CriteriaFieldType.Text3:
                    obj2 = task.Text3;
                    break;

                case CriteriaFieldType.Text4:
                    obj2 = task.Text4;
                    break;

                case CriteriaFieldType.Text5:
                    obj2 = task.Text5;
                    break;

                case CriteriaFieldType.Text6:
                    obj2 = task.Text6;
                    break;

                case CriteriaFieldType.Text7:
                    obj2 = task.Text7;
                    break;

                case CriteriaFieldType.Text8:
                    obj2 = task.Text8;
                    break;

                case CriteriaFieldType.Text9:
                    obj2 = task.Text9;
                    break;

                case CriteriaFieldType.Text10:
                    obj2 = task.Text10;
                    break;

                case CriteriaFieldType.Text11:
                    obj2 = task.Text11;
                    break;

                case CriteriaFieldType.Text12:
                    obj2 = task.Text12;
                    break;

                case CriteriaFieldType.Text13:
                    obj2 = task.Text13;
                    break;

                case CriteriaFieldType.Text14:
                    obj2 = task.Text14;
                    break;

                case CriteriaFieldType.Text15:
                    obj2 = task.Text15;
                    break;

                case CriteriaFieldType.Text16:
                    obj2 = task.Text16;
                    break;

                case CriteriaFieldType.Text17:
                    obj2 = task.Text17;
                    break;

                case CriteriaFieldType.Text18:
                    obj2 = task.Text18;
                    break;

                case CriteriaFieldType.Text19:
                    obj2 = task.Text19;
                    break;

                case CriteriaFieldType.Text20:
                    obj2 = task.Text20;
                    break;

                case CriteriaFieldType.Text21:
                    obj2 = task.Text21;
                    break;

                case CriteriaFieldType.Text22:
                    obj2 = task.Text22;
                    break;

                case CriteriaFieldType.Text23:
                    obj2 = task.Text23;
                    break;

                case CriteriaFieldType.Text24:
                    obj2 = task.Text24;
                    break;

                case CriteriaFieldType.Text25:
                    obj2 = task.Text25;
                    break;

                case CriteriaFieldType.Text26:
                    obj2 = task.Text26;
                    break;

                case CriteriaFieldType.Text27:
                    obj2 = task.Text27;
                    break;

                case CriteriaFieldType.Text28:
                    obj2 = task.Text28;
                    break;

                case CriteriaFieldType.Text29:
                    obj2 = task.Text29;
                    break;

                case CriteriaFieldType.Text30:
                    obj2 = task.Text30;
                    break;

                case CriteriaFieldType.TotalSlack:
                    obj2 = task.TotalSlack;
                    break;

                // Returned in its own type, not as a string, unlike ID above.
                case CriteriaFieldType.UniqueID:
                    obj2 = task.UniqueID;
                    break;

                case CriteriaFieldType.UniqueIDPredecessors:
                    obj2 = task.UniqueIDPredecessors;
                    break;

                case CriteriaFieldType.UniqueIDSuccessors:
                    obj2 = task.UniqueIDSuccessors;
                    break;

                case CriteriaFieldType.VAC:
                    obj2 = task.VAC;
                    break;

                case CriteriaFieldType.WBS:
                    obj2 = task.WBS;
                    break;

                case CriteriaFieldType.WBSPredecessors:
                    obj2 = task.WBSPredecessors;
                    break;

                case CriteriaFieldType.WBSSuccessors:
                    obj2 = task.WBSSuccessors;
                    break;

                case CriteriaFieldType.Work:
                    obj2 = task.Work;
                    break;

                case CriteriaFieldType.WorkVariance:
                    obj2 = task.WorkVariance;
                    break;
            }
            return obj2;
        }
    }
}
