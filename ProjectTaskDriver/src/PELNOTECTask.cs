/*
 * Turns one task from a pelnotec project model into the analyzer's flat task record, exposing
 * scheduling, cost, custom-field and link values through overrides of BelrovelTaskBase. A caller
 * constructs the adapter with the owning project and that task's assignments, then calls Convert.
 * Convert reads the task field by field and stores a neutral default (0, false, empty string or
 * DateTime.MinValue) for each absent value. Duration-like values pass through one shared
 * conversion that uses the project's hours per day. Private helpers turn relations into link
 * strings and assignments into resource text and resource objects, and every property is a plain
 * accessor a caller may overwrite afterwards.
 */
using System;
using System.Collections.Generic;
using SPACommon.Belrovel;
using SPACommon;
using SPACommon.Objects;
using System.Linq;
using System.Text;
using SPACommon.Utility;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Adapter that fills the analyzer's common task record from one pelnotec.Task. The same instance
    /// can be filled again by calling Convert with another task, so any field that Convert does not
    /// assign keeps the value from the earlier call.
    /// </summary>
    public class PELNOTECTask : BelrovelTaskBase
    {
        /// <summary>
        /// Only its header is read, for the hours-per-day value on each Convert call. It is never
        /// replaced after construction, so every conversion uses this project's header even when
        /// the task passed in belongs to a different project.
        /// </summary>
        pelnotec.Project pelnotecProject;
        /// <summary>
        /// Kept by reference, not copied, so items the caller adds to or removes from this list
        /// later show up in the next Convert.
        /// </summary>
        List<pelnotec.Assignment> taskAssignments;

        /// <summary>
        /// The assignments list belongs to this one task. It is the only source of resource names,
        /// initials and resource objects, because Convert never reads assignments from the pelnotec.Task
        /// itself. Null is allowed and yields empty resource fields.
        /// </summary>
        public PELNOTECTask(pelnotec.Project pelnotecProject, List<pelnotec.Assignment> assignments)
        {
            this.pelnotecProject = pelnotecProject;
            taskAssignments = assignments;
        }

        bool hadError = false;
        /// <summary>
        /// Starts empty. Convert writes it only when it rejects its input and never clears it, so
        /// after a rejected call the text stays even when a later call succeeds.
        /// </summary>
        string lastMessage = "";
        public override bool HadError{ get{ return hadError; } }
        bool hadWarning = false;
        public override bool HadWarning { get { return hadWarning; } }

        public override string LastMessage { get { return lastMessage; } }

        /// <summary>
        /// Starts true. Convert leaves it alone, so whatever a caller sets is kept across
        /// conversions of different tasks.
        /// </summary>
        bool active = true;
        /// <summary>
        /// Is not computed
        /// </summary>
        public override bool Active { get { return active; } set { active = value; } }

        /// <summary>
        /// Unlike the numeric Duration, Convert does not assign this text. It is null until a
        /// caller sets it, and it then keeps that text across later conversions.
        /// </summary>
        string durationText;
        public override string DurationText { get { return durationText; } set { durationText = value; } }


        /// <summary>
        /// Defaults to false, and no path in Convert assigns it.
        /// </summary>
        bool manual;
        /// <summary>
        /// Is not computed
        /// </summary>
        public override bool Manual { get { return manual; } set { manual = value; } }


        /// <summary>
        /// These baseline text fields, FinishText, StartText and ScheduledDuration start as empty
        /// strings rather than null and are not filled by Convert. They hold only what a caller
        /// stores in them.
        /// </summary>
        string baselineDurationText = "";
        public override string BaselineDurationText { get { return baselineDurationText; } set { baselineDurationText = value; } }

        string baselineFinishText = "";
        public override string BaselineFinishText{ get { return baselineFinishText; } set { baselineFinishText = value; } }

        string baselineStartText = "";
        public override string BaselineStartText { get { return baselineStartText; } set { baselineStartText = value; } }

        string finishText = "";
        public override string FinishText { get { return finishText; } set { finishText = value; } }

        string startText = "";
        public override string StartText { get { return startText; } set { startText = value; } }

        string scheduledDuration = "";
        public override string ScheduledDuration { get { return scheduledDuration; } set { scheduledDuration = value; } }


        /// <summary>
        /// ScheduledStart and ScheduledFinish start at DateTime.MinValue, the same value Convert
        /// uses for absent dates elsewhere, but Convert never sets them.
        /// </summary>
        DateTime scheduledStart = DateTime.MinValue;
        public override DateTime ScheduledStart { get { return scheduledStart; } set { scheduledStart = value; } }

        DateTime scheduledFinish = DateTime.MinValue;
        public override DateTime ScheduledFinish { get { return scheduledFinish; } set { scheduledFinish = value; } }


        /// <summary>
        /// Separate from HadWarning; neither Convert nor the HadWarning getter reads or writes this
        /// field.
        /// </summary>
        bool warning;
        /// <summary>
        /// Is not computed
        /// </summary>
        public override bool Warning{ get{ return warning; } set{ warning = value; } }
        
        
        /// <summary>
        /// ACWP, BCWP and BCWS are copied as plain numbers with 0 for a missing value. Unlike work
        /// and durations, they do not go through the hours-per-day conversion.
        /// </summary>
        double acwp;
        public override double ACWP { get { return acwp; } set { acwp = value; } }


        /// <summary>
        /// Holds the task's actual duration after the hours-per-day conversion, or 0 when the task
        /// has none; a missing value is never passed to the conversion.
        /// </summary>
        double actualDuration;
        public override double ActualDuration { get { return actualDuration; } set { actualDuration = value; } }


        /// <summary>
        /// DateTime.MinValue here means the task had no actual finish date. Every date field filled
        /// by Convert uses the same sentinel, so callers test against DateTime.MinValue rather than
        /// null.
        /// </summary>
        DateTime actualFinish;
        public override DateTime ActualFinish { get { return actualFinish; } set { actualFinish = value; } }


        double actualOvertimeCost;
        public override double ActualOvertimeCost { get { return actualOvertimeCost; } set { actualOvertimeCost = value; } }


        double actualOvertimeWork;
        public override double ActualOvertimeWork { get { return actualOvertimeWork; } set { actualOvertimeWork = value; } }


        DateTime actualStart;
        public override DateTime ActualStart { get { return actualStart; } set { actualStart = value; } }


        double actualWork;
        public override double ActualWork { get { return actualWork; } set { actualWork = value; } }


        double baselineCost;
        public override double BaselineCost { get { return baselineCost; } set { baselineCost = value; } }


        double baselineDuration;
        public override double BaselineDuration { get { return baselineDuration; } set { baselineDuration = value; } }

        
        /// <summary>
        /// Convert never assigns this flag, so it keeps false or whatever a caller last set.
        /// </summary>
        bool baselineDurationEstimated;
        public override bool BaselineDurationEstimated { get { return baselineDurationEstimated; } set { baselineDurationEstimated = value; } }


        DateTime baselineFinish;
        public override DateTime BaselineFinish { get { return baselineFinish; } set { baselineFinish = value; } }


        DateTime baselineStart;
        public override DateTime BaselineStart { get { return baselineStart; } set { baselineStart = value; } }


        /// <summary>
        /// Converted with the same call and hours-per-day value as the durations, so a change to
        /// the conversion affects baseline work and durations alike.
        /// </summary>
        double baselineWork;
        
        public override double BaselineWork { get { return baselineWork; } set { baselineWork = value; } }


        double bcwp;
        public override double BCWP { get { return bcwp; } set { bcwp = value; } }

        double bcws;
        public override double BCWS { get { return bcws; }set { bcws =value; } }


        /// <summary>
        /// Holds the calendar's name, or an empty string when the task has no calendar.
        /// </summary>
        string calendar;
        public override string Calendar { get { return calendar; } set { calendar = value; } }

        /// <summary>
        /// Convert sets constraintType on every call but assigns constraintDate only for a dated
        /// constraint whose type is not As_Soon_As_Possible. constraintType2 and constraintDate2
        /// are never assigned by Convert, so they keep their defaults or a caller's value.
        /// </summary>
        ConstraintType constraintType;
        ConstraintType constraintType2;
        DateTime constraintDate;
        DateTime constraintDate2;
        public override ConstraintType ConstraintType { get { return constraintType; } set { constraintType = value; } }
        public override ConstraintType ConstraintType2 { get { return constraintType2; } set { constraintType2 = value; } }

        public override DateTime ConstraintDate { get { return constraintDate; } set { constraintDate = value; } }
        public override DateTime ConstraintDate2 { get { return constraintDate2; } set { constraintDate2 = value; } }

        /// <summary>
        /// Cost and Cost1 to Cost10 are copied directly, with 0 standing in for any value the task
        /// does not carry.
        /// </summary>
        double cost;
        public override double Cost { get { return cost; } set { cost = value; } }

        double cost1;
        public override double Cost1 { get { return cost1; } set { cost1 = value; } }

        double cost2;
        public override double Cost2 { get { return cost2; } set { cost2 = value; } }

        double cost3;
        public override double Cost3 { get { return cost3; } set { cost3 = value; } }

        double cost4;
        public override double Cost4 { get { return cost4; } set { cost4 = value; } }

        double cost5;
        public override double Cost5 { get { return cost5; } set { cost5 = value; } }

        double cost6;
        public override double Cost6 { get { return cost6; } set { cost6 = value; } }

        double cost7;
        public override double Cost7 { get { return cost7; } set { cost7 = value; } }

        double cost8;
        public override double Cost8 { get { return cost8; } set { cost8 = value; } }

        double cost9;
        public override double Cost9 { get { return cost9; } set { cost9 = value; } }

        double cost10;
        public override double Cost10 { get { return cost10; } set { cost10 = value; } }
        

        double costVariance;
        public override double CostVariance { get { return costVariance; } set { costVariance = value; } }

        DateTime created;
        public override DateTime Created { get { return created; } set { created = value; } }

        /// <summary>
        /// False both when the task is not critical and when it does not say.
        /// </summary>
        bool critical;
        public override bool Critical { get { return critical; } set { critical = value; } }

        DateTime date1;
        public override DateTime Date1 { get { return date1; } set { date1 = value; } }
        

        DateTime date2;
        public override DateTime Date2 { get { return date2; } set { date2 = value; } }

        DateTime date3;
        public override DateTime Date3 { get { return date3; } set { date3 = value; } }
        
        DateTime date4;
        public override DateTime Date4 { get { return date4; } set { date4 = value; } }

        DateTime date5;
        public override DateTime Date5 { get { return date5; } set { date5 = value; } }

        DateTime date6;
        public override DateTime Date6 { get { return date6; } set { date6 = value; } }

        DateTime date7;
        public override DateTime Date7 { get { return date7; } set { date7 = value; } }

        DateTime date8;
        public override DateTime Date8 { get { return date8; } set { date8 = value; } }

        DateTime date9;
        public override DateTime Date9 { get { return date9; } set { date9 = value; } }

        DateTime date10;
        public override DateTime Date10 { get { return date10; } set { date10 = value; } }

        /// <summary>
        /// Deadline is text, unlike the other dates. Convert does not fill it, so it stays null
        /// unless a caller sets it.
        /// </summary>
        string deadline;
        public override string Deadline { get { return deadline; } set { deadline = value; } }

        /// <summary>
        /// Duration and Duration1 to Duration10 all pass through the hours-per-day conversion
        /// before they are stored, and each is 0 when absent.
        /// </summary>
        double duration;
        public override double Duration { get { return duration; } set { duration = value; } }

        double duration1;
        public override double Duration1 { get { return duration1; } set { duration1 = value; } }

        double duration2;
        public override double Duration2 { get { return duration2; } set { duration2 = value; } }

        double duration3;
        public override double Duration3 { get { return duration3; } set { duration3 = value; } }

        double duration4;
        public override double Duration4 { get { return duration4; } set { duration4 = value; } }

        double duration5;
        public override double Duration5 { get { return duration5; } set { duration5 = value; } }

        double duration6;
        public override double Duration6 { get { return duration6; } set { duration6 = value; } }

        double duration7;
        public override double Duration7 { get { return duration7; } set { duration7 = value; } }

        double duration8;
        public override double Duration8 { get { return duration8; } set { duration8 = value; } }

        double duration9;
        public override double Duration9 { get { return duration9; } set { duration9 = value; } }

        double duration10;
        public override double Duration10 { get { return duration10; } set { duration10 = value; } }


        /// <summary>
        /// All ten of these flags are forced to false by every Convert call, whatever the task
        /// holds.
        /// </summary>
        bool durationEstimated1;
        public override bool DurationEstimated1 { get { return durationEstimated1; } set { durationEstimated1 = value; } }

        bool durationEstimated2;
        public override bool DurationEstimated2 { get { return durationEstimated2; } set { durationEstimated2 = value; } }

        bool durationEstimated3;
        public override bool DurationEstimated3 { get { return durationEstimated3; } set { durationEstimated3 = value; } }

        bool durationEstimated4;
        public override bool DurationEstimated4 { get { return durationEstimated4; } set { durationEstimated4 = value; } }

        bool durationEstimated5;
        public override bool DurationEstimated5 { get { return durationEstimated5; } set { durationEstimated5 = value; } }

        bool durationEstimated6;
        public override bool DurationEstimated6 { get { return durationEstimated6; } set { durationEstimated6 = value; } }

        bool durationEstimated7;
        public override bool DurationEstimated7 { get { return durationEstimated7; } set { durationEstimated7 = value; } }

        bool durationEstimated8;
        public override bool DurationEstimated8 { get { return durationEstimated8; } set { durationEstimated8 = value; } }

        bool durationEstimated9;
        public override bool DurationEstimated9 { get { return durationEstimated9; } set { durationEstimated9 = value; } }

        bool durationEstimated10;
        public override bool DurationEstimated10 { get { return durationEstimated10; } set { durationEstimated10 = value; } }

        /// <summary>
        /// Stored in the same converted unit as Duration, so the two can be compared directly.
        /// </summary>
        double durationVariance;
        public override double DurationVariance { get { return durationVariance; } set { durationVariance = value; } }

        DateTime earlyFinish;
        public override DateTime EarlyFinish { get { return earlyFinish; } set { earlyFinish = value; } }

        DateTime earlyStart;
        public override DateTime EarlyStart { get { return earlyStart; } set { earlyStart = value; } }

        bool effortDriven;
        public override bool EffortDriven { get { return effortDriven; } set { effortDriven = value; } }

        bool estimated;
        public override bool Estimated { get { return estimated; } set { estimated = value; } }

        bool externalTask;
        public override bool ExternalTask { get { return externalTask; } set { externalTask = value; } }

        DateTime finish;
        public override DateTime Finish { get { return finish; } set { finish = value; } }

        DateTime finish1;
        public override DateTime Finish1 { get { return finish1; } set { finish1 = value; } }

        DateTime finish2;
        public override DateTime Finish2 { get { return finish2; } set { finish2 = value; } }

        DateTime finish3;
        public override DateTime Finish3 { get { return finish3; } set { finish3 = value; } }

        DateTime finish4;
        public override DateTime Finish4 { get { return finish4; } set { finish4 = value; } }

        DateTime finish5;
        public override DateTime Finish5 { get { return finish5; } set { finish5 = value; } }

        DateTime finish6;
        public override DateTime Finish6 { get { return finish6; } set { finish6 = value; } }

        DateTime finish7;
        public override DateTime Finish7 { get { return finish7; } set { finish7 = value; } }

        DateTime finish8;
        public override DateTime Finish8 { get { return finish8; } set { finish8 = value; } }

        DateTime finish9;
        public override DateTime Finish9 { get { return finish9; } set { finish9 = value; } }

        DateTime finish10;
        public override DateTime Finish10 { get { return finish10; } set { finish10 = value; } }

        double finishSlack;
        public override double FinishSlack { get { return finishSlack; } set { finishSlack = value; } }

        double finishVariance;
        public override double FinishVariance { get { return finishVariance; } set { finishVariance = value; } }

        double fixedCost;
        public override double FixedCost { get { return fixedCost; } set { fixedCost = value; } }

        /// <summary>
        /// Holds the code from ConvertFixedCostAccrual (1, 2 or 3, or 0 for an unlisted kind). It
        /// is 2 when the task has no accrual, which is the same code as prorated accrual.
        /// </summary>
        int fixedCostAccrual;
        public override int FixedCostAccrual { get { return fixedCostAccrual; } set { fixedCostAccrual = value; } }

        /// <summary>
        /// Flag1 to Flag20 map one to one onto the task's flags, false when absent.
        /// </summary>
        bool flag1;
        public override bool Flag1 { get { return flag1; } set { flag1 = value; } }
        bool flag2;
        public override bool Flag2 { get { return flag2; } set { flag2 = value; } }
        bool flag3;
        public override bool Flag3 { get { return flag3; } set { flag3 = value; } }
        bool flag4;
        public override bool Flag4 { get { return flag4; } set { flag4 = value; } }
        bool flag5;
        public override bool Flag5 { get { return flag5; } set { flag5 = value; } }
        bool flag6;
        public override bool Flag6 { get { return flag6; } set { flag6 = value; } }
        bool flag7;
        public override bool Flag7 { get { return flag7; } set { flag7 = value; } }
        bool flag8;
        public override bool Flag8 { get { return flag8; } set { flag8 = value; } }
        bool flag9;
        public override bool Flag9 { get { return flag9; } set { flag9 = value; } }
        bool flag10;
        public override bool Flag10 { get { return flag10; } set { flag10 = value; } }
        bool flag11;
        public override bool Flag11 { get { return flag11; } set { flag11 = value; } }
        bool flag12;
        public override bool Flag12 { get { return flag12; } set { flag12 = value; } }
        bool flag13;
        public override bool Flag13 { get { return flag13; } set { flag13 = value; } }
        bool flag14;
        public override bool Flag14 { get { return flag14; } set { flag14 = value; } }
        bool flag15;
        public override bool Flag15 { get { return flag15; } set { flag15 = value; } }
        bool flag16;
        public override bool Flag16 { get { return flag16; } set { flag16 = value; } }
        bool flag17;
        public override bool Flag17 { get { return flag17; } set { flag17 = value; } }
        bool flag18;
        public override bool Flag18 { get { return flag18; } set { flag18 = value; } }
        bool flag19;
        public override bool Flag19 { get { return flag19; } set { flag19 = value; } }
        bool flag20;
        public override bool Flag20 { get { return flag20; } set { flag20 = value; } }

        double freeSlack;
        public override double FreeSlack { get { return freeSlack; } set { freeSlack = value; } }

        /// <summary>
        /// ID and UniqueID are stored as the text from calling ToString on the task's values, so
        /// any comparison a caller makes with them is a string comparison.
        /// </summary>
        string id;
        public override string ID { get { return id; } set { id = value; } }

        DateTime lateFinish;
        public override DateTime LateFinish { get { return lateFinish; } set { lateFinish = value; } }

        DateTime lateStart;
        public override DateTime LateStart { get { return lateStart; } set { lateStart = value; } }

        bool levelIndividualAssignments;
        public override bool LevelIndividualAssignments { get { return levelIndividualAssignments; } set { levelIndividualAssignments = value; } }

        bool levelingCanSplit;
        public override bool LevelingCanSplit { get { return levelingCanSplit; } set { levelingCanSplit = value; } }

        double levelingDelay;
        public override double LevelingDelay { get { return levelingDelay; } set { levelingDelay = value; } }

        /// <summary>
        /// Reset to false by every Convert call; no task value feeds it.
        /// </summary>
        bool linkedFields;
        public override bool LinkedFields { get { return linkedFields; } set { linkedFields = value; } }

        bool marked;
        public override bool Marked { get { return marked; } set { marked = value; } }

        bool milestone;
        public override bool Milestone { get { return milestone; } set { milestone = value; } }

        /// <summary>
        /// Empty string, not null, when the task has no name.
        /// </summary>
        string name;
        public override string Name { get { return name; } set { name = value; } }

        /// <summary>
        /// Takes the rich-text value of the task's notes, or an empty string when there are none.
        /// </summary>
        string notes;
        public override string Notes { get { return notes; } set { notes = value; } }

        /// <summary>
        /// Number1 to Number20 are copied as they are, with 0 for a missing value.
        /// </summary>
        double number1;
        public override double Number1 { get { return number1; } set { number1 = value; } }

        double number2;
        public override double Number2 { get { return number2; } set { number2 = value; } }

        double number3;
        public override double Number3 { get { return number3; } set { number3 = value; } }

        double number4;
        public override double Number4 { get { return number4; } set { number4 = value; } }

        double number5;
        public override double Number5 { get { return number5; } set { number5 = value; } }

        double number6;
        public override double Number6 { get { return number6; } set { number6 = value; } }

        double number7;
        public override double Number7 { get { return number7; } set { number7 = value; } }

        double number8;
        public override double Number8 { get { return number8; } set { number8 = value; } }

        double number9;
        public override double Number9 { get { return number9; } set { number9 = value; } }

        double number10;
        public override double Number10 { get { return number10; } set { number10 = value; } }

        double number11;
        public override double Number11 { get { return number11; } set { number11 = value; } }

        double number12;
        public override double Number12 { get { return number12; } set { number12 = value; } }

        double number13;
        public override double Number13 { get { return number13; } set { number13 = value; } }

        double number14;
        public override double Number14 { get { return number14; } set { number14 = value; } }

        double number15;
        public override double Number15 { get { return number15; } set { number15 = value; } }

        double number16;
        public override double Number16 { get { return number16; } set { number16 = value; } }

        double number17;
        public override double Number17 { get { return number17; } set { number17 = value; } }

        double number18;
        public override double Number18 { get { return number18; } set { number18 = value; } }

        double number19;
        public override double Number19 { get { return number19; } set { number19 = value; } }

        double number20;
        public override double Number20 { get { return number20; } set { number20 = value; } }


        /// <summary>
        /// 0 when the task carries no outline level.
        /// </summary>
        int outlineLevel;
        public override int OutlineLevel { get { return outlineLevel; } set { outlineLevel = value; } }

        /// <summary>
        /// Created on first get, so callers never see null. Convert empties the list in place, and
        /// a copy made with Copy shares it, so converting either object also empties the children
        /// seen through the other.
        /// </summary>
        List<IBelrovelTask> outlineChildren;
        public override List<IBelrovelTask> OutlineChildren { get{ if (outlineChildren == null) outlineChildren = new List<IBelrovelTask>(); return outlineChildren; } set{ outlineChildren = value; } }


        /// <summary>
        /// OutlineCode1 to OutlineCode10 take the task's code text, or an empty string when a code
        /// is absent.
        /// </summary>
        string outlineCode1;
        public override string OutlineCode1 { get { return outlineCode1; } set { outlineCode1 = value; } }


        string outlineCode2;
        public override string OutlineCode2{ get{ return outlineCode2; } set { outlineCode2 = value; } }


        string outlineCode3;
        public override string OutlineCode3 { get { return outlineCode3; } set { outlineCode3 = value; } }


        string outlineCode4;
        public override string OutlineCode4 { get { return outlineCode4; } set { outlineCode4 = value; } }


        string outlineCode5;
        public override string OutlineCode5 { get { return outlineCode5; } set { outlineCode5 = value; } }


        string outlineCode6;
        public override string OutlineCode6 { get { return outlineCode6; } set { outlineCode6 = value; } }


        string outlineCode7;
        public override string OutlineCode7 { get { return outlineCode7; } set { outlineCode7 = value; } }


        string outlineCode8;
        public override string OutlineCode8 { get { return outlineCode8; } set { outlineCode8 = value; } }


        string outlineCode9;
        public override string OutlineCode9 { get { return outlineCode9; } set { outlineCode9 = value; } }


        string outlineCode10;
        public override string OutlineCode10 { get { return outlineCode10; } set { outlineCode10 = value; } }


        string outlineNumber;
        public override string OutlineNumber { get { return outlineNumber; } set { outlineNumber = value; } }


        /// <summary>
        /// Always false after Convert; it is not read from the task.
        /// </summary>
        bool overallocated;
        public override bool Overallocated { get { return overallocated; } set { overallocated = value; } }


        double overtimeCost;
        public override double OvertimeCost { get { return overtimeCost; } set { overtimeCost = value; } }


        double overtimeWork;
        public override double OvertimeWork { get { return overtimeWork; } set { overtimeWork = value; } }


        /// <summary>
        /// Copied without scaling, so it keeps whatever range the pelnotec task uses.
        /// </summary>
        double percentComplete;
        public override double PercentComplete { get { return percentComplete; } set { percentComplete = value; } }


        double percentWorkComplete;
        public override double PercentWorkComplete { get { return percentWorkComplete; } set { percentWorkComplete = value; } }


        /// <summary>
        /// Comma-separated entries from BuildLinks using display IDs; entries for tasks in another
        /// project file carry that file's name in front of the ID.
        /// </summary>
        string predecessors;
        public override string Predecessors { get { return predecessors; } set { predecessors = value; } }


        DateTime preleveledFinish;
        public override DateTime PreleveledFinish { get { return preleveledFinish; } set { preleveledFinish = value; } }


        DateTime preleveledStart;
        public override DateTime PreleveledStart { get { return preleveledStart; } set { preleveledStart = value; } }


        int priority;
        public override int Priority { get { return priority; } set { priority = value; } }


        /// <summary>
        /// Comes from GetTaskProjectName and can be null, not empty, when the task's project or its
        /// file name is missing.
        /// </summary>
        string project;
        public override string Project { get { return project; } set { project = value; } }


        bool recurring;
        public override bool Recurring { get { return recurring; } set { recurring = value; } }


        /// <summary>
        /// RegularWork, RemainingOvertimeCost, RemainingOvertimeWork and RemainingWork are all set
        /// to 0 by every Convert call rather than read from the task.
        /// </summary>
        double regularWork;
        public override double RegularWork { get { return regularWork; } set { regularWork = value; } }


        double remainingCost;
        public override double RemainingCost { get { return remainingCost; } set { remainingCost = value; } }


        double remainingDuration;
        public override double RemainingDuration { get { return remainingDuration; } set { remainingDuration = value; } }


        double remainingOvertimeCost;
        public override double RemainingOvertimeCost { get { return remainingOvertimeCost; } set { remainingOvertimeCost = value; } }


        double remainingOvertimeWork;
        public override double RemainingOvertimeWork { get { return remainingOvertimeWork; } set { remainingOvertimeWork = value; } }


        double remainingWork;
        public override double RemainingWork { get { return remainingWork; } set { remainingWork = value; } }


        /// <summary>
        /// Comma-separated initials of the assigned resources in assignment order, with trailing
        /// commas removed.
        /// </summary>
        string resourceInitials;
        public override string ResourceInitials { get { return resourceInitials; } set { resourceInitials = value; } }


        string resourceNames;
        public override string ResourceNames { get { return resourceNames; } set { resourceNames = value; } }


        /// <summary>
        /// Created on first get like OutlineChildren, but Convert replaces the whole list rather
        /// than clearing it. A copy made before that Convert keeps the old resource list.
        /// </summary>
        List<IResource> resources;
        public override List<IResource> Resources { get{ if (resources == null) resources = new List<IResource>(); return resources; } set{ resources = value; } }

        /// <summary>
        /// Always false after Convert.
        /// </summary>
        bool responsePending;
        public override bool ResponsePending { get { return responsePending; } set { responsePending = value; } }


        DateTime resume; 
        public override DateTime Resume { get { return resume; } set { resume = value; } }


        bool rollup;
        public override bool Rollup { get { return rollup; } set { rollup = value; } }


        DateTime start;
        public override DateTime Start { get { return start; } set { start = value; } }


        DateTime start1;
        public override DateTime Start1 { get { return start1; } set { start1 = value; } }


        DateTime start2;
        public override DateTime Start2 { get { return start2; } set { start2 = value; } }


        DateTime start3;
        public override DateTime Start3 { get { return start3; } set { start3 = value; } }


        DateTime start4;
        public override DateTime Start4 { get { return start4; } set { start4 = value; } }


        DateTime start5;
        public override DateTime Start5 { get { return start5; } set { start5 = value; } }


        DateTime start6;
        public override DateTime Start6 { get { return start6; } set { start6 = value; } }


        DateTime start7;
        public override DateTime Start7 { get { return start7; } set { start7 = value; } }


        DateTime start8;
        public override DateTime Start8{ get{ return start8; } set { start8 = value; } }


        DateTime start9;
        public override DateTime Start9{ get{ return start9; } set { start9 = value; } }


        DateTime start10;
        public override DateTime Start10{ get{ return start10; } set { start10 = value; } }


        double startSlack;
        public override double StartSlack{ get{ return startSlack; } set { startSlack = value; } }


        double startVariance;
        public override double StartVariance{ get{ return startVariance; } set { startVariance = value; } }

        DateTime statusDate;
        public override DateTime StatusDate { get { return statusDate; } set { statusDate = value; } }

        DateTime stop;
        public override DateTime Stop { get { return stop; } set { stop = value; } }

        /// <summary>
        /// Full file name of the linked subproject's header, or an empty string when the task links
        /// no subproject.
        /// </summary>
        string subproject;
        public override string Subproject { get { return subproject; } set { subproject = value; } }

        /// <summary>
        /// Same format as Predecessors, built from the task's successor relations.
        /// </summary>
        string successors;
        public override string Successors { get { return successors; } set { successors = value; } }

        bool summary;
        public override bool Summary { get { return summary; } set { summary = value; } }

        /// <summary>
        /// Never assigned by Convert, so it stays null unless a caller sets it.
        /// </summary>
        string taskProvider;
        public override string TaskProvider { get { return taskProvider; } set { taskProvider = value; } }

        /// <summary>
        /// Text1 to Text30 take the task's text values, with an empty string for each one that is
        /// absent.
        /// </summary>
        string text1;
        public override string Text1{ get{ return text1; } set { text1 = value; } }

        string text2;
        public override string Text2{ get{ return text2; } set { text2 = value; } }

        string text3;
        public override string Text3{ get{ return text3; } set { text3 = value; } }

        string text4;
        public override string Text4{ get{ return text4; } set { text4 = value; } }

        string text5;
        public override string Text5{ get{ return text5; } set { text5 = value; } }

        string text6;
        public override string Text6{ get{ return text6; } set { text6 = value; } }

        string text7;
        public override string Text7{ get{ return text7; } set { text7 = value; } }

        string text8;
        public override string Text8{ get{ return text8; } set { text8 = value; } }

        string text9;
        public override string Text9{ get{ return text9; } set { text9 = value; } }

        string text10;
        public override string Text10{ get{ return text10; } set { text10 = value; } }

        string text11;
        public override string Text11{ get{ return text11; } set { text11 = value; } }

        string text12;
        public override string Text12{ get{ return text12; } set { text12 = value; } }

        string text13;
        public override string Text13{ get{ return text13; } set { text13 = value; } }

        string text14;
        public override string Text14{ get{ return text14; } set { text14 = value; } }

        string text15;
        public override string Text15{ get{ return text15; } set { text15 = value; } }

        string text16;
        public override string Text16{ get{ return text16; } set { text16 = value; } }

        string text17;
        public override string Text17{ get{ return text17; } set { text17 = value; } }

        string text18;
        public override string Text18{ get{ return text18; } set { text18 = value; } }

        string text19;
        public override string Text19{ get{ return text19; } set { text19 = value; } }

        string text20;
        public override string Text20{ get{ return text20; } set { text20 = value; } }

        string text21;
        public override string Text21{ get{ return text21; } set { text21 = value; } }

        string text22;
        public override string Text22{ get{ return text22; } set { text22 = value; } }

        string text23;
        public override string Text23{ get{ return text23; } set { text23 = value; } }

        string text24;
        public override string Text24{ get{ return text24; } set { text24 = value; } }

        string text25;
        public override string Text25{ get{ return text25; } set { text25 = value; } }

        string text26;
        public override string Text26{ get{ return text26; } set { text26 = value; } }

        string text27;
        public override string Text27{ get{ return text27; } set { text27 = value; } }

        string text28;
        public override string Text28{ get{ return text28; } set { text28 = value; } }
        
        string text29;
        public override string Text29{ get{ return text29; } set { text29 = value; } }

        string text30;
        public override string Text30{ get{ return text30; } set { text30 = value; } }


        double totalSlack;
        public override double TotalSlack{ get{ return totalSlack; } set { totalSlack = value; } }


        /// <summary>
        /// Convert accepts a uniqueQualifier argument but does not store it, so this field changes
        /// only through the property setter.
        /// </summary>
        string uniqueQualifier;
        public override string UniqueQualifier{ get{ return uniqueQualifier; } set { uniqueQualifier = value; } }


        string uniqueID;
        public override string UniqueID{ get{ return uniqueID; } set { uniqueID = value; } }


        /// <summary>
        /// Built by BuildLinks with unique IDs, so its entries never carry the other-project file
        /// prefix that Predecessors entries can have.
        /// </summary>
        string uniqueIDPredecessors;
        public override string UniqueIDPredecessors{ get{ return uniqueIDPredecessors; } set { uniqueIDPredecessors = value; } }


        string uniqueIDSuccessors;
        public override string UniqueIDSuccessors{ get{ return uniqueIDSuccessors; } set { uniqueIDSuccessors = value; } }


        bool updateNeeded;
        public override bool UpdateNeeded{ get{ return updateNeeded; } set { updateNeeded = value; } }


        /// <summary>
        /// Reset to an empty string by every Convert call rather than read from the task.
        /// </summary>
        string vac;
        public override string VAC{ get{ return vac; } set { vac = value; } }


        string wbs;
        public override string WBS{ get{ return wbs; } set { wbs = value; } }
        
        
        /// <summary>
        /// WBS codes of the predecessor tasks from BuildWBSLinkString. Tasks without a code are
        /// skipped, so this list can be shorter than Predecessors.
        /// </summary>
        string wbsPredecessors;
        public override string WBSPredecessors{ get{ return wbsPredecessors; } set { wbsPredecessors = value; } }


        string wbsSuccessors;
        public override string WBSSuccessors{ get{ return wbsSuccessors; } set { wbsSuccessors = value; } }


        /// <summary>
        /// Converted with the hours-per-day value like the durations, and 0 when absent.
        /// </summary>
        double work;
        public override double Work{ get{ return work; } set { work = value; } }


        double workVariance;
        public override double WorkVariance{ get{ return workVariance; } set { workVariance = value; } }

        /// <summary>
        /// BestCaseDuration, WorstCaseDuration and MostLikelyCaseDuration are auto-properties that
        /// Convert does not touch. They default to 0, and Copy carries them over with the other
        /// fields.
        /// </summary>
        public override double BestCaseDuration { get; set; }

        public override double WorstCaseDuration { get; set; }

        public override double MostLikelyCaseDuration { get; set; }

        /// <summary>
        /// MemberwiseClone makes a shallow copy. The copy shares the same OutlineChildren and
        /// Resources list instances, the pelnotec project and the assignment list with the original, so
        /// changing one of those lists through either object affects both.
        /// </summary>
        public override IBelrovelTask Copy()
        {
            // MemberwiseClone also copies lastMessage and the error and warning flags, so the copy
            // reports the same last message as the original.
            return MemberwiseClone() as IBelrovelTask;
        }


        /// <summary>
        /// Returns false only when o is not a pelnotec.Task, and then no field is changed. Any other
        /// missing data either falls back to a default or surfaces as an exception from the pelnotec
        /// model. uniqueQualifier and filteredTasks are accepted but not read here.
        /// </summary>
        public override bool Convert(object o, string uniqueQualifier, Dictionary<string, string> filteredTasks)
        {
            // as yields null both for a null argument and for an object of any other type, so both
            // take the rejection path.
            pelnotec.Task pelnotecTask = o as pelnotec.Task;

            if (pelnotecTask == null)
            {
                // Only the message changes here; hadError is not set.
                lastMessage = "Not a valid task object";

                return false;
            }

            // Every duration, work, slack, variance and delay value below goes through
            // ConvertPELNOTECDurationValue with this per-day hour count. That keeps values in one unit
            // whatever form the file uses. The header must carry a value, because .Value is read
            // with no null check.
            double hoursPerDay = pelnotecProject.Header.HoursPerDay.Value;

            // Each ternary tests for null before reading Value, so a missing field maps straight
            // to 0 and never reaches the conversion.
            actualDuration = pelnotecTask.ActualDuration == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.ActualDuration.Value, hoursPerDay);
            // A missing actual finish becomes DateTime.MinValue, matching the field's sentinel for
            // no date.
            actualFinish = pelnotecTask.ActualFinishDate == null ? DateTime.MinValue : pelnotecTask.ActualFinishDate.Value;
            actualOvertimeCost = pelnotecTask.ActualOvertimeCost == null ? 0 : pelnotecTask.ActualOvertimeCost.Value;
            actualOvertimeWork = pelnotecTask.ActualOvertimeWork == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.ActualOvertimeWork.Value, hoursPerDay);
            actualStart = pelnotecTask.ActualStartDate == null ? DateTime.MinValue : pelnotecTask.ActualStartDate.Value;
            actualWork = pelnotecTask.ActualWork == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.ActualWork.Value, hoursPerDay);
            acwp = pelnotecTask.ACWP == null ? 0 : pelnotecTask.ACWP.Value;

            baselineCost = pelnotecTask.BaselineCost == null ? 0 : pelnotecTask.BaselineCost.Value;
            baselineDuration = pelnotecTask.BaselineDuration == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.BaselineDuration.Value, hoursPerDay);
            baselineFinish = pelnotecTask.BaselineFinishDate == null ? DateTime.MinValue : pelnotecTask.BaselineFinishDate.Value;
            baselineStart = pelnotecTask.BaselineStartDate == null ? DateTime.MinValue : pelnotecTask.BaselineStartDate.Value;
            baselineWork = pelnotecTask.BaselineWork == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.BaselineWork.Value, hoursPerDay);
            bcwp = pelnotecTask.BCWP == null ? 0 : pelnotecTask.BCWP.Value;
            bcws = pelnotecTask.BCWS == null ? 0 : pelnotecTask.BCWS.Value;

            // Only the Calendar wrapper is null-checked. When it is present, its Value and Name
            // are assumed to exist.
            calendar = pelnotecTask.Calendar == null ? "" : pelnotecTask.Calendar.Value.Name.Value;
            // Read before the constraint date, because the date is only taken for a type other
            // than As_Soon_As_Possible. This call and the next line assume pelnotecTask.Constraint is
            // never null.
            constraintType = ConvertConstraintType(pelnotecTask.Constraint);
            // The is test guards the cast. Constraint kinds that are not ConstraintWithDate leave
            // constraintDate unassigned even when their type is not As_Soon_As_Possible, and
            // ConstraintType.None also reaches this test.
            if (constraintType != ConstraintType.As_Soon_As_Possible && pelnotecTask.Constraint.Value is pelnotec.ConstraintWithDate)
                constraintDate = (pelnotecTask.Constraint.Value as pelnotec.ConstraintWithDate).ConstraintDate.Value;
            // Custom costs need no conversion; each absent one becomes 0.
            cost = pelnotecTask.Cost == null ? 0 : pelnotecTask.Cost.Value;
            cost1 = pelnotecTask.Cost1 == null ? 0 : pelnotecTask.Cost1.Value;
            cost2 = pelnotecTask.Cost2 == null ? 0 : pelnotecTask.Cost2.Value;
            cost3 = pelnotecTask.Cost3 == null ? 0 : pelnotecTask.Cost3.Value;
            cost4 = pelnotecTask.Cost4 == null ? 0 : pelnotecTask.Cost4.Value;
            cost5 = pelnotecTask.Cost5 == null ? 0 : pelnotecTask.Cost5.Value;
            cost6 = pelnotecTask.Cost6 == null ? 0 : pelnotecTask.Cost6.Value;
            cost7 = pelnotecTask.Cost7 == null ? 0 : pelnotecTask.Cost7.Value;
            cost8 = pelnotecTask.Cost8 == null ? 0 : pelnotecTask.Cost8.Value;
            cost9 = pelnotecTask.Cost9 == null ? 0 : pelnotecTask.Cost9.Value;
            cost10 = pelnotecTask.Cost10 == null ? 0 : pelnotecTask.Cost10.Value;
            costVariance = pelnotecTask.CostVariance == null ? 0 : pelnotecTask.CostVariance.Value;
            created = pelnotecTask.CreatedDate == null ? DateTime.MinValue : pelnotecTask.CreatedDate.Value;
            // A missing flag reads as false, the same as an explicit false, so the two cannot be
            // told apart afterwards.
            critical = pelnotecTask.IsCritical == null ? false : pelnotecTask.IsCritical.Value;

            date1 = pelnotecTask.Date1 == null ? DateTime.MinValue : pelnotecTask.Date1.Value;
            date2 = pelnotecTask.Date2 == null ? DateTime.MinValue : pelnotecTask.Date2.Value;
            date3 = pelnotecTask.Date3 == null ? DateTime.MinValue : pelnotecTask.Date3.Value;
            date4 = pelnotecTask.Date4 == null ? DateTime.MinValue : pelnotecTask.Date4.Value;
            date5 = pelnotecTask.Date5 == null ? DateTime.MinValue : pelnotecTask.Date5.Value;
            date6 = pelnotecTask.Date6 == null ? DateTime.MinValue : pelnotecTask.Date6.Value;
            date7 = pelnotecTask.Date7 == null ? DateTime.MinValue : pelnotecTask.Date7.Value;
            date8 = pelnotecTask.Date8 == null ? DateTime.MinValue : pelnotecTask.Date8.Value;
            date9 = pelnotecTask.Date9 == null ? DateTime.MinValue : pelnotecTask.Date9.Value;
            date10 = pelnotecTask.Date10 == null ? DateTime.MinValue : pelnotecTask.Date10.Value;
            // Each duration-like value uses the single hoursPerDay read above, so all of them are
            // converted with the same factor within one call.
            duration = pelnotecTask.Duration == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.Duration.Value, hoursPerDay);
            duration1 = pelnotecTask.Duration1 == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.Duration1.Value, hoursPerDay);
            duration2 = pelnotecTask.Duration2 == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.Duration2.Value, hoursPerDay);
            duration3 = pelnotecTask.Duration3 == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.Duration3.Value, hoursPerDay);
            duration4 = pelnotecTask.Duration4 == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.Duration4.Value, hoursPerDay);
            duration5 = pelnotecTask.Duration5 == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.Duration5.Value, hoursPerDay);
            duration6 = pelnotecTask.Duration6 == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.Duration6.Value, hoursPerDay);
            duration7 = pelnotecTask.Duration7 == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.Duration7.Value, hoursPerDay);
            duration8 = pelnotecTask.Duration8 == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.Duration8.Value, hoursPerDay);
            duration9 = pelnotecTask.Duration9 == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.Duration9.Value, hoursPerDay);
            duration10 = pelnotecTask.Duration10 == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.Duration10.Value, hoursPerDay);
            // These ten assignments ignore the task and overwrite any value a caller set since the
            // last call.
            durationEstimated1 = false;
            durationEstimated2 = false;
            durationEstimated3 = false;
            durationEstimated4 = false;
            durationEstimated5 = false;
            durationEstimated6 = false;
            durationEstimated7 = false;
            durationEstimated8 = false;
            durationEstimated9 = false;
            durationEstimated10 = false;
            durationVariance = pelnotecTask.DurationVariance == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.DurationVariance.Value, hoursPerDay);
            earlyStart = pelnotecTask.EarlyStartDate == null ? DateTime.MinValue : pelnotecTask.EarlyStartDate.Value;
            earlyFinish = pelnotecTask.EarlyFinishDate == null ? DateTime.MinValue : pelnotecTask.EarlyFinishDate.Value;
            effortDriven = pelnotecTask.IsEffortDriven == null ? false : pelnotecTask.IsEffortDriven.Value;
            estimated = pelnotecTask.IsEstimated == null ? false : pelnotecTask.IsEstimated.Value;
            externalTask = pelnotecTask.IsExternal == null ? false : pelnotecTask.IsExternal.Value;
            finish = pelnotecTask.FinishDate == null ? DateTime.MinValue : pelnotecTask.FinishDate.Value;
            finish1 = pelnotecTask.FinishDate1 == null ? DateTime.MinValue : pelnotecTask.FinishDate1.Value;
            finish2 = pelnotecTask.FinishDate2 == null ? DateTime.MinValue : pelnotecTask.FinishDate2.Value;
            finish3 = pelnotecTask.FinishDate3 == null ? DateTime.MinValue : pelnotecTask.FinishDate3.Value;
            finish4 = pelnotecTask.FinishDate4 == null ? DateTime.MinValue : pelnotecTask.FinishDate4.Value;
            finish5 = pelnotecTask.FinishDate5 == null ? DateTime.MinValue : pelnotecTask.FinishDate5.Value;
            finish6 = pelnotecTask.FinishDate6 == null ? DateTime.MinValue : pelnotecTask.FinishDate6.Value;
            finish7 = pelnotecTask.FinishDate7 == null ? DateTime.MinValue : pelnotecTask.FinishDate7.Value;
            finish8 = pelnotecTask.FinishDate8 == null ? DateTime.MinValue : pelnotecTask.FinishDate8.Value;
            finish9 = pelnotecTask.FinishDate9 == null ? DateTime.MinValue : pelnotecTask.FinishDate9.Value;
            finish10 = pelnotecTask.FinishDate10 == null ? DateTime.MinValue : pelnotecTask.FinishDate10.Value;
            finishSlack = pelnotecTask.FinishSlack == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.FinishSlack.Value, hoursPerDay);
            finishVariance = pelnotecTask.FinishVariance == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.FinishVariance.Value, hoursPerDay);
            fixedCost = pelnotecTask.FixedCost == null ? 0 : pelnotecTask.FixedCost.Value;
            // A null accrual short-circuits to 2 before ConvertFixedCostAccrual is called, so the
            // helper never sees a null wrapper. A present but unlisted kind comes back as 0.
            fixedCostAccrual = pelnotecTask.FixedCostAccrual == null ? 2 : ConvertFixedCostAccrual(pelnotecTask.FixedCostAccrual);

            flag1 = pelnotecTask.Flag1 == null ? false : pelnotecTask.Flag1.Value;
            flag2 = pelnotecTask.Flag2 == null ? false : pelnotecTask.Flag2.Value;
            flag3 = pelnotecTask.Flag3 == null ? false : pelnotecTask.Flag3.Value;
            flag4 = pelnotecTask.Flag4 == null ? false : pelnotecTask.Flag4.Value;
            flag5 = pelnotecTask.Flag5 == null ? false : pelnotecTask.Flag5.Value;
            flag6 = pelnotecTask.Flag6 == null ? false : pelnotecTask.Flag6.Value;
            flag7 = pelnotecTask.Flag7 == null ? false : pelnotecTask.Flag7.Value;
            flag8 = pelnotecTask.Flag8 == null ? false : pelnotecTask.Flag8.Value;
            flag9 = pelnotecTask.Flag9 == null ? false : pelnotecTask.Flag9.Value;
            flag10 = pelnotecTask.Flag10 == null ? false : pelnotecTask.Flag10.Value;
            flag11 = pelnotecTask.Flag11 == null ? false : pelnotecTask.Flag11.Value;
            flag12 = pelnotecTask.Flag12 == null ? false : pelnotecTask.Flag12.Value;
            flag13 = pelnotecTask.Flag13 == null ? false : pelnotecTask.Flag13.Value;
            flag14 = pelnotecTask.Flag14 == null ? false : pelnotecTask.Flag14.Value;
            flag15 = pelnotecTask.Flag15 == null ? false : pelnotecTask.Flag15.Value;
            flag16 = pelnotecTask.Flag16 == null ? false : pelnotecTask.Flag16.Value;
            flag17 = pelnotecTask.Flag17 == null ? false : pelnotecTask.Flag17.Value;
            flag18 = pelnotecTask.Flag18 == null ? false : pelnotecTask.Flag18.Value;
            flag19 = pelnotecTask.Flag19 == null ? false : pelnotecTask.Flag19.Value;
            flag20 = pelnotecTask.Flag20 == null ? false : pelnotecTask.Flag20.Value;
            freeSlack = pelnotecTask.FreeSlack == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.FreeSlack.Value, hoursPerDay);
            // Read with no null check, so the task must carry an ID value.
            id = pelnotecTask.ID.Value.ToString();

            lateFinish = pelnotecTask.LateFinishDate == null ? DateTime.MinValue : pelnotecTask.LateFinishDate.Value;
            lateStart = pelnotecTask.LateStartDate == null ? DateTime.MinValue : pelnotecTask.LateStartDate.Value;
            levelIndividualAssignments = pelnotecTask.LevelAssignments == null ? false : pelnotecTask.LevelAssignments.Value;
            levelingCanSplit = pelnotecTask.LevelingCanSplit == null ? false : pelnotecTask.LevelingCanSplit.Value;
            levelingDelay = pelnotecTask.LevelingDelay == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.LevelingDelay.Value, hoursPerDay);
            // Fixed at false for every task.
            linkedFields = false;

            marked = pelnotecTask.IsMarked == null ? false : pelnotecTask.IsMarked.Value;
            milestone = pelnotecTask.IsMilestone == null ? false : pelnotecTask.IsMilestone.Value;
            name = pelnotecTask.Name == null ? "" : pelnotecTask.Name.Value;
            // Only Notes is checked; RichText is assumed present whenever Notes is.
            notes = pelnotecTask.Notes == null ? "" : pelnotecTask.Notes.RichText.Value;

            number1 = pelnotecTask.Number1 == null ? 0 : pelnotecTask.Number1.Value;
            number2 = pelnotecTask.Number2 == null ? 0 : pelnotecTask.Number2.Value;
            number3 = pelnotecTask.Number3 == null ? 0 : pelnotecTask.Number3.Value;
            number4 = pelnotecTask.Number4 == null ? 0 : pelnotecTask.Number4.Value;
            number5 = pelnotecTask.Number5 == null ? 0 : pelnotecTask.Number5.Value;
            number6 = pelnotecTask.Number6 == null ? 0 : pelnotecTask.Number6.Value;
            number7 = pelnotecTask.Number7 == null ? 0 : pelnotecTask.Number7.Value;
            number8 = pelnotecTask.Number8 == null ? 0 : pelnotecTask.Number8.Value;
            number9 = pelnotecTask.Number9 == null ? 0 : pelnotecTask.Number9.Value;
            number10 = pelnotecTask.Number10 == null ? 0 : pelnotecTask.Number10.Value;
            number11 = pelnotecTask.Number11 == null ? 0 : pelnotecTask.Number11.Value;
            number12 = pelnotecTask.Number12 == null ? 0 : pelnotecTask.Number12.Value;
            number13 = pelnotecTask.Number13 == null ? 0 : pelnotecTask.Number13.Value;
            number14 = pelnotecTask.Number14 == null ? 0 : pelnotecTask.Number14.Value;
            number15 = pelnotecTask.Number15 == null ? 0 : pelnotecTask.Number15.Value;
            number16 = pelnotecTask.Number16 == null ? 0 : pelnotecTask.Number16.Value;
            number17 = pelnotecTask.Number17 == null ? 0 : pelnotecTask.Number17.Value;
            number18 = pelnotecTask.Number18 == null ? 0 : pelnotecTask.Number18.Value;
            number19 = pelnotecTask.Number19 == null ? 0 : pelnotecTask.Number19.Value;
            number20 = pelnotecTask.Number20 == null ? 0 : pelnotecTask.Number20.Value;
            outlineLevel = pelnotecTask.OutlineLevel == null ? 0 : pelnotecTask.OutlineLevel.Value;
            // Cleared through the property, which creates the list when needed, so this never
            // meets a null list. Children are not rebuilt here, so anything added before this call
            // is gone afterwards.
            OutlineChildren.Clear();
            outlineCode1 = pelnotecTask.OutlineCode1 == null ? "" : pelnotecTask.OutlineCode1.Value;
            outlineCode2 = pelnotecTask.OutlineCode2 == null ? "" : pelnotecTask.OutlineCode2.Value;
            outlineCode3 = pelnotecTask.OutlineCode3 == null ? "" : pelnotecTask.OutlineCode3.Value;
            outlineCode4 = pelnotecTask.OutlineCode4 == null ? "" : pelnotecTask.OutlineCode4.Value;
            outlineCode5 = pelnotecTask.OutlineCode5 == null ? "" : pelnotecTask.OutlineCode5.Value;
            outlineCode6 = pelnotecTask.OutlineCode6 == null ? "" : pelnotecTask.OutlineCode6.Value;
            outlineCode7 = pelnotecTask.OutlineCode7 == null ? "" : pelnotecTask.OutlineCode7.Value;
            outlineCode8 = pelnotecTask.OutlineCode8 == null ? "" : pelnotecTask.OutlineCode8.Value;
            outlineCode9 = pelnotecTask.OutlineCode9 == null ? "" : pelnotecTask.OutlineCode9.Value;
            outlineCode10 = pelnotecTask.OutlineCode10 == null ? "" : pelnotecTask.OutlineCode10.Value;
            outlineNumber = pelnotecTask.OutlineNumber == null ? "" : pelnotecTask.OutlineNumber.Value;
            // Fixed at false, whatever the task's allocation.
            overallocated = false;
            overtimeCost = pelnotecTask.OvertimeCost == null ? 0 : pelnotecTask.OvertimeCost.Value;
            overtimeWork = pelnotecTask.OvertimeWork == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.OvertimeWork.Value, hoursPerDay);

            // Both percentages are copied unscaled.
            percentComplete = pelnotecTask.PercentComplete == null ? 0 : pelnotecTask.PercentComplete.Value;
            percentWorkComplete = pelnotecTask.PercentWorkComplete == null ? 0 : pelnotecTask.PercentWorkComplete.Value;

            // Uses display IDs; the three-argument calls further down build the same relations
            // with unique IDs instead.
            predecessors = BuildLinks(pelnotecTask, true);
            preleveledFinish = pelnotecTask.PreleveledFinishDate == null ? DateTime.MinValue : pelnotecTask.PreleveledFinishDate.Value;
            preleveledStart = pelnotecTask.PreleveledStartDate == null ? DateTime.MinValue : pelnotecTask.PreleveledStartDate.Value;
            priority = pelnotecTask.Priority == null ? 0 : pelnotecTask.Priority.Value;
            // Reads the task's own project, not pelnotecProject, and may store null.
            project = GetTaskProjectName(pelnotecTask);
            recurring = pelnotecTask.IsRecurring == null ? false : pelnotecTask.IsRecurring.Value;
            // These work and cost remainders are fixed at 0 rather than taken from the task.
            regularWork = 0;
            remainingCost = pelnotecTask.RemainingCost == null ? 0 : pelnotecTask.RemainingCost.Value;
            remainingDuration = pelnotecTask.RemainingDuration == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.RemainingDuration.Value, hoursPerDay);
            remainingOvertimeCost = 0;
            remainingOvertimeWork = 0;
            remainingWork = 0;
            // Initials and names come from two separate passes over the same assignment list, so
            // their entries line up only when every resource has both values. For example, if the
            // first resource has a name but no initials and the second has both, names holds two
            // entries and initials holds one.
            resourceInitials = BuildResources(pelnotecTask, true);
            resourceNames = BuildResources(pelnotecTask, false);
            // Replaces the list object, unlike OutlineChildren, which is cleared in place.
            resources = BuildResourceObjects(pelnotecTask);
            responsePending = false;
            resume = pelnotecTask.ResumeDate == null ? DateTime.MinValue : pelnotecTask.ResumeDate.Value;
            rollup = pelnotecTask.IsRollup == null ? false : pelnotecTask.IsRollup.Value;
            start = pelnotecTask.StartDate == null ? DateTime.MinValue : pelnotecTask.StartDate.Value;
            start1 = pelnotecTask.StartDate1 == null ? DateTime.MinValue : pelnotecTask.StartDate1.Value;
            start2 = pelnotecTask.StartDate2 == null ? DateTime.MinValue : pelnotecTask.StartDate2.Value;
            start3 = pelnotecTask.StartDate3 == null ? DateTime.MinValue : pelnotecTask.StartDate3.Value;
            start4 = pelnotecTask.StartDate4 == null ? DateTime.MinValue : pelnotecTask.StartDate4.Value;
            start5 = pelnotecTask.StartDate5 == null ? DateTime.MinValue : pelnotecTask.StartDate5.Value;
            start6 = pelnotecTask.StartDate6 == null ? DateTime.MinValue : pelnotecTask.StartDate6.Value;
            start7 = pelnotecTask.StartDate7 == null ? DateTime.MinValue : pelnotecTask.StartDate7.Value;
            start8 = pelnotecTask.StartDate8 == null ? DateTime.MinValue : pelnotecTask.StartDate8.Value;
            start9 = pelnotecTask.StartDate9 == null ? DateTime.MinValue : pelnotecTask.StartDate9.Value;
            start10 = pelnotecTask.StartDate10 == null ? DateTime.MinValue : pelnotecTask.StartDate10.Value;
            startSlack = pelnotecTask.StartSlack == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.StartSlack.Value, hoursPerDay);
            startVariance = pelnotecTask.StartVariance == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.StartVariance.Value, hoursPerDay);
            stop = pelnotecTask.StopDate == null ? DateTime.MinValue : pelnotecTask.StopDate.Value;
            // Only SubProject is null-checked; its header and file name are assumed present.
            subproject = pelnotecTask.SubProject == null ? "" : pelnotecTask.SubProject.Value.Header.FileName.FullFileName;
            successors = BuildLinks(pelnotecTask, false);
            summary = pelnotecTask.IsSummary == null ? false : pelnotecTask.IsSummary.Value;
            text1 = pelnotecTask.Text1 == null ? "" : pelnotecTask.Text1.Value;
            text2 = pelnotecTask.Text2 == null ? "" : pelnotecTask.Text2.Value;
            text3 = pelnotecTask.Text3 == null ? "" : pelnotecTask.Text3.Value;
            text4 = pelnotecTask.Text4 == null ? "" : pelnotecTask.Text4.Value;
            text5 = pelnotecTask.Text5 == null ? "" : pelnotecTask.Text5.Value;
            text6 = pelnotecTask.Text6 == null ? "" : pelnotecTask.Text6.Value;
            text7 = pelnotecTask.Text7 == null ? "" : pelnotecTask.Text7.Value;
            text8 = pelnotecTask.Text8 == null ? "" : pelnotecTask.Text8.Value;
            text9 = pelnotecTask.Text9 == null ? "" : pelnotecTask.Text9.Value;
            text10 = pelnotecTask.Text10 == null ? "" : pelnotecTask.Text10.Value;
            text11 = pelnotecTask.Text11 == null ? "" : pelnotecTask.Text11.Value;
            text12 = pelnotecTask.Text12 == null ? "" : pelnotecTask.Text12.Value;
            text13 = pelnotecTask.Text13 == null ? "" : pelnotecTask.Text13.Value;
            text14 = pelnotecTask.Text14 == null ? "" : pelnotecTask.Text14.Value;
            text15 = pelnotecTask.Text15 == null ? "" : pelnotecTask.Text15.Value;
            text16 = pelnotecTask.Text16 == null ? "" : pelnotecTask.Text16.Value;
            text17 = pelnotecTask.Text17 == null ? "" : pelnotecTask.Text17.Value;
            text18 = pelnotecTask.Text18 == null ? "" : pelnotecTask.Text18.Value;
            text19 = pelnotecTask.Text19 == null ? "" : pelnotecTask.Text19.Value;
            text20 = pelnotecTask.Text20 == null ? "" : pelnotecTask.Text20.Value;
            text21 = pelnotecTask.Text21 == null ? "" : pelnotecTask.Text21.Value;
            text22 = pelnotecTask.Text22 == null ? "" : pelnotecTask.Text22.Value;
            text23 = pelnotecTask.Text23 == null ? "" : pelnotecTask.Text23.Value;
            text24 = pelnotecTask.Text24 == null ? "" : pelnotecTask.Text24.Value;
            text25 = pelnotecTask.Text25 == null ? "" : pelnotecTask.Text25.Value;
            text26 = pelnotecTask.Text26 == null ? "" : pelnotecTask.Text26.Value;
            text27 = pelnotecTask.Text27 == null ? "" : pelnotecTask.Text27.Value;
            text28 = pelnotecTask.Text28 == null ? "" : pelnotecTask.Text28.Value;
            text29 = pelnotecTask.Text29 == null ? "" : pelnotecTask.Text29.Value;
            text30 = pelnotecTask.Text30 == null ? "" : pelnotecTask.Text30.Value;
            totalSlack = pelnotecTask.TotalSlack == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.TotalSlack.Value, hoursPerDay);
            // Like ID, read with no null check, so the task must carry a unique ID.
            uniqueID = pelnotecTask.UniqueID.Value.ToString();
            // With useUniqueId true, entries use unique IDs and never get a file-name prefix, even
            // for links into another project file.
            uniqueIDPredecessors = BuildLinks(pelnotecTask, true, true);
            uniqueIDSuccessors = BuildLinks(pelnotecTask, false, true);
            updateNeeded = false;
            // Always empty after Convert.
            vac = "";
            wbs = pelnotecTask.WBSCode == null ? "" : pelnotecTask.WBSCode.Value;
            // Predecessor and successor WBS strings drop related tasks that lack a WBS code.
            wbsPredecessors = BuildWBSLinkString(pelnotecTask, true);
            wbsSuccessors = BuildWBSLinkString(pelnotecTask, false);
            // Work and its variance are converted like durations.
            work = pelnotecTask.Work == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.Work.Value, hoursPerDay);
            workVariance = pelnotecTask.WorkVariance == null ? 0 : ProjectTaskDriverUtils.ConvertPELNOTECDurationValue(pelnotecTask.WorkVariance.Value, hoursPerDay);

            // Reached only after every assignment above. If a helper or unchecked read throws
            // partway, fields assigned before it already hold the new task's values and the rest
            // still hold the previous call's values.
            return true;
        }

        /// <summary>
        /// Wraps each assigned resource in a PELNOTECResource, in assignment order. The pelnotecTask argument
        /// is not used, because the resources come from taskAssignments. The result is an empty
        /// list, never null, when there are no assignments.
        /// </summary>
        private List<IResource> BuildResourceObjects(pelnotec.Task pelnotecTask)
        {
            // A fresh list on each call, so a list handed out earlier through Resources is not
            // altered.
            List<IResource> resources = new List<IResource>();

            if (taskAssignments != null)
            {
                foreach (var asn in taskAssignments)
                {
                    // Assignments whose resource wrapper or resource value is missing are skipped,
                    // so the result can be shorter than taskAssignments.
                    if (asn.Resource != null && asn.Resource.Value != null)
                    {
                        resources.Add(new PELNOTECResource(asn.Resource.Value));
                    }
                }
            }

            return resources;
        }

        /// <summary>
        /// Joins either the initials or the names of the assigned resources with commas, in
        /// assignment order; the pelnotecTask argument is not read. An assignment lacking a
        /// resource or the requested text is skipped, while a present but empty value still adds
        /// its comma, so initials A, empty and B give A,,B.
        /// </summary>
        string BuildResources(pelnotec.Task pelnotecTask, bool initialsOnly)
        {
            // Built by string concatenation, with a comma after every entry that is added.
            string names = "";
            
            if (taskAssignments != null)
            {
                foreach (var asn in taskAssignments)
                {
                    // initialsOnly is tested inside the loop, so each call walks the whole list
                    // once for one kind of text, and Convert calls this twice.
                    if (initialsOnly)
                    {
                        if (asn.Resource != null && asn.Resource.Value != null && asn.Resource.Value.Initials != null)
                        {
                            names += asn.Resource.Value.Initials.Value + ",";
                        }
                    }
                    else
                    {
                        if (asn.Resource != null && asn.Resource.Value != null && asn.Resource.Value.Name != null)
                        {
                            names += asn.Resource.Value.Name.Value + ",";
                        }
                    }
                }
            }

            // TrimEnd drops every trailing comma, not just one. Initials AB and CD give AB,CD, and
            // then AB,CD. If the last value itself ends in a comma, that comma goes too, and with
            // no assignments the result is an empty string.
            names = names.TrimEnd(new char[] { ','});
            return names;
        }

        /// <summary>
        /// Joins, with commas and no trailing comma, the WBS codes of the tasks linked as
        /// predecessors or successors. A missing relation set gives an empty string. Related tasks
        /// whose WBS wrapper or value is null are left out, so entries need not match those of
        /// BuildLinks one to one.
        /// </summary>
        private string BuildWBSLinkString(pelnotec.Task task, bool predecessor)
        {
            pelnotec.Set<pelnotec.Relation> relations = null;
            if (predecessor)
            {
                if (task.Predecessors == null)
                    return "";
                relations = task.Predecessors.Value;
            }
            else
            {
                if (task.Successors == null)
                    return "";
                relations = task.Successors.Value;
            }

            // Each relation's Task.Value is dereferenced without a check, so every relation must
            // point at a task. string.Join over an empty array returns an empty string.
            return string.Join(",", relations.Where(p => p.Task.Value.WBSCode != null && p.Task.Value.WBSCode.Value != null).Select(p => p.Task.Value.WBSCode.Value).ToArray());
        }

        /// <summary>
        /// Builds a comma-separated link list with one entry per relation in set order. Each entry
        /// is the related task's ID (or UniqueID when useUniqueId is true), then a type suffix,
        /// then any lag. For example, a predecessor with ID 7, start-to-start and a lag of 2 gives
        /// 7SS+2, a space and the lag's abbreviation.
        /// </summary>
        string BuildLinks(pelnotec.Task task, bool predecessor, bool useUniqueId = false)
        {
            string pre = "";

            // Entries are appended with a trailing comma each, and the final comma is trimmed at
            // the end.
            StringBuilder sb = new StringBuilder();
            // A missing relation wrapper returns an empty string straight away; once present, its
            // Value is assumed non-null.
            pelnotec.Set<pelnotec.Relation> relations = null;
            if (predecessor)
            {
                if (task.Predecessors == null)
                    return "";
                relations = task.Predecessors.Value;
            }
            else
            {
                if (task.Successors == null)
                    return "";
                relations = task.Successors.Value;
            }
            foreach (var rel in relations)
            {
                pelnotec.Task relTask = rel.Task.Value;
                string rt = "";
                // File names are compared after ToLower, so paths differing only in letter case
                // count as the same project. A task in another file gets that file's full name and
                // a backslash in front of its ID, while unique-ID lists never get this prefix.
                if (rel.Task.Value.Project.Value.Header.FileName.FullFileName.ToLower() != task.Project.Value.Header.FileName.FullFileName.ToLower() && !useUniqueId)
                    rt = rel.Task.Value.Project.Value.Header.FileName.FullFileName + @"\";
                // Display IDs and unique IDs come from the same related task; only the useUniqueId
                // argument picks between them.
                rt += (useUniqueId ? relTask.UniqueID.Value.ToString() : relTask.ID.Value.ToString());
                // Any relation type other than the three tested below adds no suffix, so a bare
                // number means none of StartToStart, StartToFinish or FinishToFinish matched.
                if (rel.Type != null && rel.Type.Value != null)
                {
                    if (rel.Type.Value is pelnotec.StartToStart)
                        rt += "SS";
                    else if (rel.Type.Value is pelnotec.StartToFinish)
                        rt += "SF";
                    else if (rel.Type.Value is pelnotec.FinishToFinish)
                        rt += "FF";
                }
                // A present lag is always written, even when it is zero. A lag of 0 gives the ID,
                // 0, a space and the abbreviation, with no sign.
                if(rel.Lag != null)
                {
                    // Only positive lags get an explicit plus; negatives carry their own minus
                    // from formatting. The {2:0} format rounds to a whole number, so a lag of 2.4
                    // appears as 2 and -1.6 as -2.
                    rt = string.Format("{0}{1}{2:0} {3}", rt, rel.Lag.Value.Value > 0 ? "+" : string.Empty, rel.Lag.Value.Value, rel.Lag.Value.Abbreviation);
                }

                // The comma goes on every entry, including the last, which the trim below removes.
                sb.Append(rt + ",");
            }
            // With no relations the builder is empty and the result is an empty string; TrimEnd
            // removes all trailing commas, not just one.
            pre = sb.ToString().TrimEnd(new char[] { ',' });
            return pre;
        }

        /// <summary>
        /// Handlers assigned here are dropped and there is no getter, so this adapter keeps no
        /// extraction listener.
        /// </summary>
        public override EventHandler<TaskExtractionArgs> ExtractionUpdate
        {
            set { }
        }

        /// <summary>
        /// Does nothing. Convert depends only on the fields set by the constructor, so it can be
        /// called without calling this first.
        /// </summary>
        public override void Initialize()
        {
        }

        /// <summary>
        /// Maps the wrapped constraint kind to ConstraintType by exact runtime type, so a subclass
        /// of a listed kind is not recognized. The tests are independent ifs rather than else-ifs,
        /// but a value has one runtime type, so at most one matches, and an unmatched kind returns
        /// ConstraintType.None.
        /// </summary>
        ConstraintType ConvertConstraintType(pelnotec.TaskConstraint taskConstraint)
        {
            ConstraintType constraintType = ConstraintType.None;

            // GetType needs a non-null value, so taskConstraint.Value must be set or this first
            // comparison fails.
            if (taskConstraint.Value.GetType() == typeof(pelnotec.FinishNoEarlierThan))
                constraintType = ConstraintType.FinishNoEarlierThan;
            if (taskConstraint.Value.GetType() == typeof(pelnotec.FinishNoLaterThan))
                constraintType = ConstraintType.FinishNoLaterThan;
            if (taskConstraint.Value.GetType() == typeof(pelnotec.MustStartOn ))
                constraintType = ConstraintType.MustStartOn;
            if (taskConstraint.Value.GetType() == typeof(pelnotec.MustFinishOn))
                constraintType = ConstraintType.MustFinishOn;
            // Mapping to As_Soon_As_Possible is what stops Convert from reading a constraint date
            // for this kind.
            if (taskConstraint.Value.GetType() == typeof(pelnotec.AsSoonAsPossible))
                constraintType = ConstraintType.As_Soon_As_Possible;
            if (taskConstraint.Value.GetType() == typeof(pelnotec.AsLateAsPossible))
                constraintType = ConstraintType.AsLateAsPossible;
            if (taskConstraint.Value.GetType() == typeof(pelnotec.StartNoEarlierThan))
                constraintType = ConstraintType.StartNoEarlierThan;
            if (taskConstraint.Value.GetType() == typeof(pelnotec.StartNoLaterThan))
                constraintType = ConstraintType.StartNoLaterThan;
            
            return constraintType;
        }

        /// <summary>
        /// Codes are 1 for Start, 2 for Prorated and 3 for End, and 0 for anything else. The
        /// wrapped kind's exact runtime type is compared, as in ConvertConstraintType.
        /// </summary>
        int ConvertFixedCostAccrual(pelnotec.TaskFixedCostAccrual taskFixedCostAccrual)
        {
            // Starts at 0, the code left for any accrual kind not listed below.
            int value = 0;

            // taskFixedCostAccrual.Value must be non-null, because Convert guards only the wrapper
            // before calling this.
            if (taskFixedCostAccrual.Value.GetType() == typeof(pelnotec.StartFixedCostAccrual))
                value = 1;
            if (taskFixedCostAccrual.Value.GetType() == typeof(pelnotec.ProratedFixedCostAccrual))
                value = 2;
            if (taskFixedCostAccrual.Value.GetType() == typeof(pelnotec.EndFixedCostAccrual))
                value = 3;

            return value;
        }



        /// <summary>
        /// Puts the record back to blank defaults: true for Active and false, 0, empty string or
        /// DateTime.MinValue elsewhere. Some fields are left as they are: the constraint date, the
        /// second constraint, calendar, deadline, task provider, unique qualifier, the resources
        /// list, Warning, and the baseline, start, finish and scheduled text and dates.
        /// </summary>
        void Clear()
        {
            // Active returns to true, matching its initializer, while every flag below returns to
            // false.
            active = true;
            manual = false;

            durationText = "";

            acwp = 0;
            actualDuration = 0;
            actualFinish = DateTime.MinValue;
            actualOvertimeCost = 0;
            actualOvertimeWork = 0;
            actualStart = DateTime.MinValue;
            actualWork = 0;

            baselineCost = 0;
            baselineDuration = 0;
            baselineDurationEstimated = false;
            baselineFinish = DateTime.MinValue;
            baselineStart = DateTime.MinValue;
            baselineWork = 0;

            bcwp = 0;
            bcws = 0;

            // Resets to As_Soon_As_Possible rather than to None, the value ConvertConstraintType
            // gives for unmatched kinds.
            constraintType = ConstraintType.As_Soon_As_Possible;
            cost = 0;
            cost1 = 0;
            cost2 = 0;
            cost3 = 0;
            cost4 = 0;
            cost5 = 0;
            cost6 = 0;
            cost7 = 0;
            cost8 = 0;
            cost9 = 0;
            cost10 = 0;
            costVariance = 0;
            created = DateTime.MinValue;
            critical = false;
            date1 = DateTime.MinValue;
            date2 = DateTime.MinValue;
            date3 = DateTime.MinValue;
            date4 = DateTime.MinValue;
            date5 = DateTime.MinValue;
            date6 = DateTime.MinValue;
            date7 = DateTime.MinValue;
            date8 = DateTime.MinValue;
            date9 = DateTime.MinValue;
            date10 = DateTime.MinValue;
            duration = 0;
            duration1 = 0;
            duration2 = 0;
            duration3 = 0;
            duration4 = 0;
            duration5 = 0;
            duration6 = 0;
            duration7 = 0;
            duration8 = 0;
            duration9 = 0;
            duration10 = 0;
            durationEstimated1 = false;
            durationEstimated2 = false;
            durationEstimated3 = false;
            durationEstimated4 = false;
            durationEstimated5 = false;
            durationEstimated6 = false;
            durationEstimated7 = false;
            durationEstimated8 = false;
            durationEstimated9 = false;
            durationEstimated10 = false;
            durationVariance = 0;
            earlyFinish = DateTime.MinValue;
            earlyStart = DateTime.MinValue;
            effortDriven = false;
            estimated = false;
            externalTask = false;
            finish = DateTime.MinValue;
            finish1 = DateTime.MinValue;
            finish2 = DateTime.MinValue;
            finish3 = DateTime.MinValue;
            finish4 = DateTime.MinValue;
            finish5 = DateTime.MinValue;
            finish6 = DateTime.MinValue;
            finish7 = DateTime.MinValue;
            finish8 = DateTime.MinValue;
            finish9 = DateTime.MinValue;
            finish10 = DateTime.MinValue;
            finishSlack = 0;
            finishVariance = 0;
            fixedCost = 0;
            // Clear uses 0 here, whereas Convert stores 2 for a task with no accrual.
            fixedCostAccrual = 0;

            flag1 = false;
            flag2 = false;
            flag3 = false;
            flag4 = false;
            flag5 = false;
            flag6 = false;
            flag7 = false;
            flag8 = false;
            flag9 = false;
            flag10 = false;
            flag11 = false;
            flag12 = false;
            flag13 = false;
            flag14 = false;
            flag15 = false;
            flag16 = false;
            flag17 = false;
            flag18 = false;
            flag19 = false;
            flag20 = false;

            freeSlack = 0;
            id = "";
            lateFinish = DateTime.MinValue;
            lateStart = DateTime.MinValue;
            levelIndividualAssignments = false;
            levelingCanSplit = false;
            levelingDelay = 0;
            linkedFields = false;
            marked = false;
            milestone = false;
            name = "";
            notes = "";
            number1 = 0;
            number2 = 0;
            number3 = 0;
            number4 = 0;
            number5 = 0;
            number6 = 0;
            number7 = 0;
            number8 = 0;
            number9 = 0;
            number10 = 0;

            number11 = 0;
            number12 = 0;
            number13 = 0;
            number14 = 0;
            number15 = 0;
            number16 = 0;
            number17 = 0;
            number18 = 0;
            number19 = 0;
            number20 = 0;

            outlineLevel = 0;
            // Goes through the property, so a null list is created before it is cleared; the same
            // list instance is kept, so copies that share it are emptied too.
            OutlineChildren.Clear();

            outlineCode1 = "";
            outlineCode2 = "";
            outlineCode3 = "";
            outlineCode4 = "";
            outlineCode5 = "";
            outlineCode6 = "";
            outlineCode7 = "";
            outlineCode8 = "";
            outlineCode9 = "";
            outlineCode10 = "";
            outlineNumber = "";
            overallocated = false;
            overtimeCost = 0;
            overtimeWork = 0;
            percentComplete = 0;
            percentWorkComplete = 0;
            predecessors = "";
            preleveledFinish = DateTime.MinValue;
            preleveledStart = DateTime.MinValue;
            priority = 0;
            // Clear sets an empty string, while Convert can leave null here through
            // GetTaskProjectName.
            project = "";
            recurring = false;
            regularWork = 0;
            remainingCost = 0;
            remainingDuration = 0;
            remainingOvertimeCost = 0;
            remainingOvertimeWork = 0;
            remainingWork = 0;
            // Both resource strings are emptied, but the Resources list object itself is not
            // touched.
            resourceInitials = "";
            resourceNames = "";
            responsePending = false;
            resume = DateTime.MinValue;
            rollup = false;
            start = DateTime.MinValue;
            start1 = DateTime.MinValue;
            start2 = DateTime.MinValue;
            start3 = DateTime.MinValue;
            start4 = DateTime.MinValue;
            start5 = DateTime.MinValue;
            start6 = DateTime.MinValue;
            start7 = DateTime.MinValue;
            start8 = DateTime.MinValue;
            start9 = DateTime.MinValue;
            start10 = DateTime.MinValue;
            startSlack = 0;
            startVariance = 0;
            stop = DateTime.MinValue;
            subproject = "";
            successors = "";
            summary = false;

            text1 = "";
            text2 = "";
            text3 = "";
            text4 = "";
            text5 = "";
            text6 = "";
            text7 = "";
            text8 = "";
            text9 = "";
            text10 = "";

            text11 = "";
            text12 = "";
            text13 = "";
            text14 = "";
            text15 = "";
            text16 = "";
            text17 = "";
            text18 = "";
            text19 = "";
            text20 = "";

            text21 = "";
            text22 = "";
            text23 = "";
            text24 = "";
            text25 = "";
            text26 = "";
            text27 = "";
            text28 = "";
            text29 = "";
            text30 = "";

            totalSlack = 0;

            // All three identifier strings return to empty, not null.
            uniqueID = "";
            uniqueIDPredecessors = "";
            uniqueIDSuccessors = "";

            updateNeeded = false;

            // The WBS code and both WBS link strings return to empty.
            vac = "";
            wbs = "";
            wbsPredecessors = "";
            wbsSuccessors = "";
            work = 0;
            workVariance = 0;
        }

        /// <summary>
        /// Returns the short name of the task's own project file. Each link in the chain is checked
        /// for null, so any gap returns null instead of throwing. It does not use the
        /// pelnotecProject given to the constructor.
        /// </summary>
        string GetTaskProjectName(pelnotec.Task task)
        {
            if (task.Project != null && task.Project.Value != null && task.Project.Value.Header != null && task.Project.Value.Header.FileName != null && task.Project.Value.Header.FileName.Name != null)
                return task.Project.Value.Header.FileName.Name.Value;
            
            // Returns null rather than an empty string, so Project can be null after Convert.
            return null;
        }
    }
}
