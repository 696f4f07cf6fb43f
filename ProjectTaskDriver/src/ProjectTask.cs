/*
 * Copies one Microsoft Project interop Task, and recursively the outline children that pass a
 * UniqueID filter, into a tree of ProjectTask objects. Each object keeps its values in plain
 * fields behind overridden BelrovelTaskBase properties. The converting constructors store the file
 * name, progress handler and filter, then call Convert. Convert reads the COM task field by field,
 * parses values through ProjectUtils, wraps each assigned resource in a ProjectResource, and
 * builds a child ProjectTask for each kept outline child after raising the progress event. A field
 * whose read throws with "#ERROR" in the message gets a default, and a line is added to
 * lastMessage with hadWarning set; any other exception propagates and leaves the object part
 * filled. Initialize runs Clear, and should run before an instance is converted again, because
 * Convert appends to OutlineChildren rather than replacing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SPACommon;
using SPAInternal;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Values are copied out of the COM task into fields during Convert, so the properties never go
    /// back to COM when read. Every setter lets a caller overwrite a converted value. Only
    /// OutlineChildren and Resources do more than store a value: they create an empty list on first
    /// read.
    /// </summary>
    public class ProjectTask : BelrovelTaskBase
    {
        /// <summary>
        /// Builds an empty task that records only which path Convert should take for the Project
        /// 2010 text fields. Nothing is read until Convert is called. currentFileName and the
        /// progress handler stay null, so a later Convert raises no progress events unless
        /// ExtractionUpdate is set first, and then reports an empty ProjectName.
        /// </summary>
        public ProjectTask(bool isProject2010)
        {
            this.isProject2010 = isProject2010;
        }

        /// <summary>
        /// Resets the converted values through Clear. This is the step that empties OutlineChildren
        /// before an instance is reused, since Convert only appends children and never removes
        /// them.
        /// </summary>
        public override void Initialize()
        {
            this.Clear();
        }

        /// <summary>
        /// Converts the given task at once, using fileName both as currentFileName and as the path
        /// that Convert turns into UniqueQualifier. No progress handler is stored, so no extraction
        /// events are raised for this task or any descendant, because each child receives this
        /// instance's null handler.
        /// </summary>
        public ProjectTask(Microsoft.Office.Interop.MSProject.Task task, string fileName,
                                    Dictionary<string, string> filteredTasks, bool isProject2010)
        {
            this.currentFileName = fileName;
            this.filteredTasks = filteredTasks;
            // All three fields are assigned before Convert runs, because Convert reads
            // isProject2010 to choose the GetField path and reads currentFileName to build
            // ProjectName in progress events.
            this.isProject2010 = isProject2010;
            // Binds to the three-argument override, which passes level 1 and recurseChildren true,
            // so the whole filtered outline subtree under task is converted inside this
            // constructor before it returns.
            Convert(task, fileName, filteredTasks);
        }

        /// <summary>
        /// Same as the other converting constructor, with one addition: a progress handler that
        /// Convert raises once per kept child, just before building it. Every descendant inherits
        /// the handler through the child constructor call in Convert.
        /// </summary>
        public ProjectTask(Microsoft.Office.Interop.MSProject.Task task, string fileName,
                                    EventHandler<SPACommon.Objects.TaskExtractionArgs> update,
                                    Dictionary<string, string> filteredTasks, bool isProject2010)
        {
            this.currentFileName = fileName;
            // The handler has to be stored before Convert, or the first level of children would be
            // visited with no handler and pass null down to the rest of the tree.
            this.extractionUpdate = update;
            this.filteredTasks = filteredTasks;
            this.isProject2010 = isProject2010;
            // Any exception from Convert other than the guarded #ERROR cases escapes this
            // constructor, so no ProjectTask is returned for that task. If the failure happens
            // deep in the subtree, it also aborts the conversion of every ancestor that is still
            // inside its own constructor.
            Convert(task, fileName, filteredTasks);
        }

        #region Helpers

        /// <summary>
        /// Helper method to wrap and time execution.
        /// </summary>
        private void StartWatch(System.Diagnostics.Stopwatch watch, string note)
        {
            // Does nothing when profiling is false. Otherwise it logs the note at Full level and
            // starts the given watch, which resumes from whatever elapsed time it already held.
            if (!profiling) return;
            Globals.Log.WriteLogLine(SPAInternal.LogType.Full, note + " started.");
            watch.Start();
        }

        /// <summary>
        /// Helper method to wrap and time execution.
        /// </summary>
        private void StopWatch(System.Diagnostics.Stopwatch watch, string note)
        {
            // Meant to pair with StartWatch on the same watch and note. It stops the watch, logs
            // the elapsed milliseconds and resets the watch. When profiling is false it returns at
            // once, just as StartWatch does, so the watch is neither started nor stopped.
            if (!profiling) return;
            watch.Stop();
            // Example: a section that ran for 250 ms writes the note followed by " finished in
            // 250." at Full level. The value is whole milliseconds from ElapsedMilliseconds, with
            // no unit text.
            Globals.Log.WriteLogLine(SPAInternal.LogType.Full, note + " finished in " + watch.ElapsedMilliseconds + ".");
            // Reset sets the elapsed time back to zero. Without it, the next StartWatch on this
            // watch would add the new section's time onto the previous one.
            watch.Reset();
        }

        #endregion

        public override bool HadError
        {
            get { return hadError; }
        }

        /// <summary>
        /// Becomes true the first time a guarded field is replaced by a default during Convert on
        /// this instance. Clear does not reset it, so it stays true through later conversions of
        /// the same object. Each child ProjectTask keeps its own flag, so the parent's flag does
        /// not report a child's substitutions.
        /// </summary>
        public override bool HadWarning
        {
            get { return hadWarning; }
        }

        /// <summary>
        /// Holds one line per substituted #ERROR field, each ending in Environment.NewLine, in the
        /// order Convert reads the fields. For example, a task whose Date2 and Text5 both hold
        /// #ERROR yields two lines, Date2 first. It starts empty, and Clear leaves it as is.
        /// </summary>
        public override string LastMessage
        {
            get { return lastMessage; }
        }

        #region Members
        /// <summary>
        /// On the Project 2010 path this is true unless the Active text is "no" in any letter case.
        /// It is also true on a fresh instance, after Clear, and when the GetField block throws.
        /// Outside that path Convert never changes it.
        /// </summary>
        public override bool Active
        {
            get { return active; }
            set { active=value;}
        }

        /// <summary>
        /// Raw text from GetField on the Project 2010 path. It is empty after Clear or after a
        /// failed GetField block. On a fresh instance that has been neither converted nor cleared
        /// it is null, because its field has no initialiser.
        /// </summary>
        public override string DurationText
        {
            get { return durationText; }
            set { durationText=value;}
        }

        /// <summary>
        /// True for any GetField text other than "auto scheduled" in any case, so an unexpected
        /// label also counts as manual. False after Clear and whenever the GetField block throws.
        /// </summary>
        public override bool Manual
        {
            get { return manual; }
            set { manual=value;}
        }

        /// <summary>
        /// Filled only on the Project 2010 path, as raw text. Clear does not reset it. If GetField
        /// fails earlier in the block, whatever value it already had stays in place.
        /// </summary>
        public override string BaselineDurationText
        {
            get { return baselineDurationText; }
            set { baselineDurationText=value;}
        }

        /// <summary>
        /// Raw GetField text like BaselineDurationText. It is read after the duration text in the
        /// same try, so a failure on the duration text leaves this at its previous value.
        /// </summary>
        public override string BaselineFinishText
        {
            get { return baselineFinishText; }
            set { baselineFinishText=value;}
        }

        public override string BaselineStartText
        {
            get { return baselineStartText; }
            set { baselineStartText=value;}
        }

        /// <summary>
        /// Read from GetField after the three baseline texts. It starts as an empty string and
        /// keeps its last value through Clear.
        /// </summary>
        public override string FinishText
        {
            get { return finishText; }
            set { finishText=value;}
        }

        /// <summary>
        /// Same handling as FinishText, read just before it. An empty string on a fresh instance
        /// means no Project 2010 read has succeeded this far.
        /// </summary>
        public override string StartText
        {
            get { return startText; }
            set { startText=value;}
        }

        /// <summary>
        /// Stored as the raw GetField text. Unlike ScheduledStart and ScheduledFinish, no "NA"
        /// check or date parsing is applied.
        /// </summary>
        public override string ScheduledDuration
        {
            get { return scheduledDuration; }
            set { scheduledDuration=value;}
        }

        /// <summary>
        /// DateTime.MinValue until set, and also when Project reports "NA". Otherwise it is the
        /// GetField text parsed by DateTime.Parse under the current culture. An empty GetField
        /// result leaves the previous value, and Clear does not reset it.
        /// </summary>
        public override DateTime ScheduledStart
        {
            get { return scheduledStart; }
            set { scheduledStart=value;}
        }

        /// <summary>
        /// Parsed the same way as ScheduledStart, but reached only if ScheduledStart parsed.
        /// Unparseable start text throws into the catch, which leaves this and Warning unread.
        /// </summary>
        public override DateTime ScheduledFinish
        {
            get { return scheduledFinish; }
            set { scheduledFinish=value;}
        }

        /// <summary>
        /// Set only when the GetField text is non-empty: "no" in any case gives false, and any
        /// other text gives true. Clear leaves it unchanged.
        /// </summary>
        public override bool Warning
        {
            get { return warning; }
            set { warning=value;}
        }

        /// <summary>
        /// Rounded by Convert to two decimal places with Math.Round, for example 1234.5678 becomes
        /// 1234.57. It is the first value Convert reads, before the path is resolved.
        /// </summary>
        public override double ACWP
        {
            get { return acwp; }
            set { acwp=value;}
        }

        /// <summary>
        /// Passed through ParseProjectDouble without rounding, unlike ACWP, BaselineCost, BCWP and
        /// BCWS.
        /// </summary>
        public override double ActualDuration
        {
            get { return actualDuration; }
            set { actualDuration=value;}
        }

        /// <summary>
        /// Parsed by ParseProjectDate with no #ERROR guard, so a failing read ends Convert. Clear
        /// sets it to DateTime.MinValue.
        /// </summary>
        public override DateTime ActualFinish
        {
            get { return actualFinish; }
            set { actualFinish=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is zero on a new instance and after Clear, and changes
        /// only through the setter. ActualOvertimeWork and ActualWork below behave the same way.
        /// </summary>
        public override double ActualOvertimeCost
        {
            get { return actualOvertimeCost; }
            set { actualOvertimeCost=value;}
        }

        public override double ActualOvertimeWork
        {
            get { return actualOvertimeWork; }
            set { actualOvertimeWork=value;}
        }

        /// <summary>
        /// Parsed by ParseProjectDate right after ActualFinish, also without a guard.
        /// </summary>
        public override DateTime ActualStart
        {
            get { return actualStart; }
            set { actualStart=value;}
        }

        public override double ActualWork
        {
            get { return actualWork; }
            set { actualWork=value;}
        }

        /// <summary>
        /// Rounded to two decimal places like ACWP, so 99.999 becomes 100.
        /// </summary>
        public override double BaselineCost
        {
            get { return baselineCost; }
            set { baselineCost=value;}
        }

        /// <summary>
        /// Kept at full precision. Only the cost-like values, meaning ACWP, BaselineCost, BCWP and
        /// BCWS, are rounded.
        /// </summary>
        public override double BaselineDuration
        {
            get { return baselineDuration; }
            set { baselineDuration=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is false on a new instance and after Clear.
        /// </summary>
        public override bool BaselineDurationEstimated
        {
            get { return baselineDurationEstimated; }
            set { baselineDurationEstimated=value;}
        }

        /// <summary>
        /// Parsed by ParseProjectDate without a guard. Clear sets it to DateTime.MinValue, the same
        /// value used for a substituted or missing date.
        /// </summary>
        public override DateTime BaselineFinish
        {
            get { return baselineFinish; }
            set { baselineFinish=value;}
        }

        public override DateTime BaselineStart
        {
            get { return baselineStart; }
            set { baselineStart=value;}
        }

        /// <summary>
        /// Read by ParseProjectDouble and kept unrounded.
        /// </summary>
        public override double BaselineWork
        {
            get { return baselineWork; }
            set { baselineWork=value;}
        }

        /// <summary>
        /// Rounded to two decimal places. BCWS below gets the same treatment.
        /// </summary>
        public override double BCWP
        {
            get { return bcwp; }
            set { bcwp=value;}
        }

        public override double BCWS
        {
            get { return bcws; }
            set { bcws=value;}
        }

        /// <summary>
        /// Copied as given from task.Calendar, with no parsing. Clear does not reset it.
        /// </summary>
        public override string Calendar
        {
            get { return calendar; }
            set { calendar=value;}
        }

        /// <summary>
        /// Set from the numeric constraint code that ProjectUtils.ParseProjectInt returns. Clear
        /// resets it to AsSoonAsPossible.
        /// </summary>
        public override ConstraintType ConstraintType
        {
            get { return constraintType; }
            set { constraintType=value;}
        }

        /// <summary>
        /// Only Convert and the setter change this. Clear leaves it as it was.
        /// </summary>
        public override ConstraintType ConstraintType2
        {
            get { return constraintType2; }
            set { constraintType2=value;}
        }

        /// <summary>
        /// Parsed without a guard. Clear does not reset it, so it keeps the last converted date.
        /// </summary>
        public override DateTime ConstraintDate
        {
            get { return constraintDate; }
            set { constraintDate=value;}
        }

        /// <summary>
        /// Neither Convert nor Clear assigns this. It holds only what a caller sets, and a fresh
        /// instance has default(DateTime).
        /// </summary>
        public override DateTime ConstraintDate2
        {
            get { return constraintDate2; }
            set { constraintDate2=value;}
        }

        /// <summary>
        /// The one cost value Convert reads, inside an #ERROR guard that stores 0. Unlike
        /// BaselineCost, it is not rounded.
        /// </summary>
        public override double Cost
        {
            get { return cost; }
            set { cost=value;}
        }

        /// <summary>
        /// Cost1 through Cost10 are not read by Convert. They are zero on a new instance and after
        /// Clear, and change only through their setters.
        /// </summary>
        public override double Cost1
        {
            get { return cost1; }
            set { cost1=value;}
        }

        public override double Cost2
        {
            get { return cost2; }
            set { cost2=value;}
        }

        public override double Cost3
        {
            get { return cost3; }
            set { cost3=value;}
        }

        public override double Cost4
        {
            get { return cost4; }
            set { cost4=value;}
        }

        public override double Cost5
        {
            get { return cost5; }
            set { cost5=value;}
        }

        public override double Cost6
        {
            get { return cost6; }
            set { cost6=value;}
        }

        public override double Cost7
        {
            get { return cost7; }
            set { cost7=value;}
        }

        public override double Cost8
        {
            get { return cost8; }
            set { cost8=value;}
        }

        public override double Cost9
        {
            get { return cost9; }
            set { cost9=value;}
        }

        public override double Cost10
        {
            get { return cost10; }
            set { cost10=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is zero on a new instance and after Clear.
        /// </summary>
        public override double CostVariance
        {
            get { return costVariance; }
            set { costVariance=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is DateTime.MinValue after Clear.
        /// </summary>
        public override DateTime Created
        {
            get { return created; }
            set { created=value;}
        }

        /// <summary>
        /// Read through ParseProjectBool with no guard, so a failure here propagates out of
        /// Convert.
        /// </summary>
        public override bool Critical
        {
            get { return critical; }
            set { critical=value;}
        }

        /// <summary>
        /// Date1 through Date10 are each read in their own #ERROR guard. A bad custom date becomes
        /// DateTime.MinValue without stopping the dates after it.
        /// </summary>
        public override DateTime Date1
        {
            get { return date1; }
            set { date1=value;}
        }

        public override DateTime Date2
        {
            get { return date2; }
            set { date2=value;}
        }

        public override DateTime Date3
        {
            get { return date3; }
            set { date3=value;}
        }

        public override DateTime Date4
        {
            get { return date4; }
            set { date4=value;}
        }

        public override DateTime Date5
        {
            get { return date5; }
            set { date5=value;}
        }

        public override DateTime Date6
        {
            get { return date6; }
            set { date6=value;}
        }

        public override DateTime Date7
        {
            get { return date7; }
            set { date7=value;}
        }

        public override DateTime Date8
        {
            get { return date8; }
            set { date8=value;}
        }

        public override DateTime Date9
        {
            get { return date9; }
            set { date9=value;}
        }

        public override DateTime Date10
        {
            get { return date10; }
            set { date10=value;}
        }

        /// <summary>
        /// Neither Convert nor Clear assigns this. It is null until a caller sets it.
        /// </summary>
        public override string Deadline
        {
            get { return deadline; }
            set { deadline=value;}
        }

        /// <summary>
        /// Read inside an #ERROR guard that stores 0. A consumer cannot tell that 0 from a real
        /// zero duration except through LastMessage.
        /// </summary>
        public override double Duration
        {
            get { return duration; }
            set { duration=value;}
        }

        /// <summary>
        /// Duration1 through Duration10 each have their own guard, with 0 as the substitute.
        /// </summary>
        public override double Duration1
        {
            get { return duration1; }
            set { duration1=value;}
        }

        public override double Duration2
        {
            get { return duration2; }
            set { duration2=value;}
        }

        public override double Duration3
        {
            get { return duration3; }
            set { duration3=value;}
        }

        public override double Duration4
        {
            get { return duration4; }
            set { duration4=value;}
        }

        public override double Duration5
        {
            get { return duration5; }
            set { duration5=value;}
        }

        public override double Duration6
        {
            get { return duration6; }
            set { duration6=value;}
        }

        public override double Duration7
        {
            get { return duration7; }
            set { duration7=value;}
        }

        public override double Duration8
        {
            get { return duration8; }
            set { duration8=value;}
        }

        public override double Duration9
        {
            get { return duration9; }
            set { duration9=value;}
        }

        public override double Duration10
        {
            get { return duration10; }
            set { duration10=value;}
        }

        /// <summary>
        /// DurationEstimated1 through DurationEstimated10 are not read by Convert. They are false
        /// on a new instance and after Clear.
        /// </summary>
        public override bool DurationEstimated1
        {
            get { return durationEstimated1; }
            set { durationEstimated1=value;}
        }

        public override bool DurationEstimated2
        {
            get { return durationEstimated2; }
            set { durationEstimated2=value;}
        }

        public override bool DurationEstimated3
        {
            get { return durationEstimated3; }
            set { durationEstimated3=value;}
        }

        public override bool DurationEstimated4
        {
            get { return durationEstimated4; }
            set { durationEstimated4=value;}
        }

        public override bool DurationEstimated5
        {
            get { return durationEstimated5; }
            set { durationEstimated5=value;}
        }

        public override bool DurationEstimated6
        {
            get { return durationEstimated6; }
            set { durationEstimated6=value;}
        }

        public override bool DurationEstimated7
        {
            get { return durationEstimated7; }
            set { durationEstimated7=value;}
        }

        public override bool DurationEstimated8
        {
            get { return durationEstimated8; }
            set { durationEstimated8=value;}
        }

        public override bool DurationEstimated9
        {
            get { return durationEstimated9; }
            set { durationEstimated9=value;}
        }

        public override bool DurationEstimated10
        {
            get { return durationEstimated10; }
            set { durationEstimated10=value;}
        }

        /// <summary>
        /// Read without a guard, after all the custom durations.
        /// </summary>
        public override double DurationVariance
        {
            get { return durationVariance; }
            set { durationVariance=value;}
        }

        /// <summary>
        /// Parsed by ParseProjectDate without a guard. EarlyStart is read right after it.
        /// </summary>
        public override DateTime EarlyFinish
        {
            get { return earlyFinish; }
            set { earlyFinish=value;}
        }

        public override DateTime EarlyStart
        {
            get { return earlyStart; }
            set { earlyStart=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is false after Clear, as is Estimated below.
        /// </summary>
        public override bool EffortDriven
        {
            get { return effortDriven; }
            set { effortDriven=value;}
        }

        public override bool Estimated
        {
            get { return estimated; }
            set { estimated=value;}
        }

        /// <summary>
        /// Read through ParseProjectBool without a guard.
        /// </summary>
        public override bool ExternalTask
        {
            get { return externalTask; }
            set { externalTask=value;}
        }

        /// <summary>
        /// The main finish date, read inside an #ERROR guard that stores DateTime.MinValue.
        /// </summary>
        public override DateTime Finish
        {
            get { return finish; }
            set { finish=value;}
        }

        /// <summary>
        /// Finish1 through Finish10 are not read by Convert. They are DateTime.MinValue after
        /// Clear.
        /// </summary>
        public override DateTime Finish1
        {
            get { return finish1; }
            set { finish1=value;}
        }

        public override DateTime Finish2
        {
            get { return finish2; }
            set { finish2=value;}
        }

        public override DateTime Finish3
        {
            get { return finish3; }
            set { finish3=value;}
        }

        public override DateTime Finish4
        {
            get { return finish4; }
            set { finish4=value;}
        }

        public override DateTime Finish5
        {
            get { return finish5; }
            set { finish5=value;}
        }

        public override DateTime Finish6
        {
            get { return finish6; }
            set { finish6=value;}
        }

        public override DateTime Finish7
        {
            get { return finish7; }
            set { finish7=value;}
        }

        public override DateTime Finish8
        {
            get { return finish8; }
            set { finish8=value;}
        }

        public override DateTime Finish9
        {
            get { return finish9; }
            set { finish9=value;}
        }

        public override DateTime Finish10
        {
            get { return finish10; }
            set { finish10=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is zero after Clear.
        /// </summary>
        public override double FinishSlack
        {
            get { return finishSlack; }
            set { finishSlack=value;}
        }

        /// <summary>
        /// Read without a guard, right after the guarded Finish.
        /// </summary>
        public override double FinishVariance
        {
            get { return finishVariance; }
            set { finishVariance=value;}
        }

        /// <summary>
        /// Convert assigns neither FixedCost nor FixedCostAccrual. Both are zero after Clear.
        /// </summary>
        public override double FixedCost
        {
            get { return fixedCost; }
            set { fixedCost=value;}
        }

        public override int FixedCostAccrual
        {
            get { return fixedCostAccrual; }
            set { fixedCostAccrual=value;}
        }

        /// <summary>
        /// Flag1 through Flag20 each have their own guard, which stores false on #ERROR. Because
        /// false is also the Clear value, a substituted flag reads the same as an unset one.
        /// </summary>
        public override bool Flag1
        {
            get { return flag1; }
            set { flag1=value;}
        }

        public override bool Flag2
        {
            get { return flag2; }
            set { flag2=value;}
        }

        public override bool Flag3
        {
            get { return flag3; }
            set { flag3=value;}
        }

        public override bool Flag4
        {
            get { return flag4; }
            set { flag4=value;}
        }

        public override bool Flag5
        {
            get { return flag5; }
            set { flag5=value;}
        }

        public override bool Flag6
        {
            get { return flag6; }
            set { flag6=value;}
        }

        public override bool Flag7
        {
            get { return flag7; }
            set { flag7=value;}
        }

        public override bool Flag8
        {
            get { return flag8; }
            set { flag8=value;}
        }

        public override bool Flag9
        {
            get { return flag9; }
            set { flag9=value;}
        }

        public override bool Flag10
        {
            get { return flag10; }
            set { flag10=value;}
        }

        public override bool Flag11
        {
            get { return flag11; }
            set { flag11=value;}
        }

        public override bool Flag12
        {
            get { return flag12; }
            set { flag12=value;}
        }

        public override bool Flag13
        {
            get { return flag13; }
            set { flag13=value;}
        }

        public override bool Flag14
        {
            get { return flag14; }
            set { flag14=value;}
        }

        public override bool Flag15
        {
            get { return flag15; }
            set { flag15=value;}
        }

        public override bool Flag16
        {
            get { return flag16; }
            set { flag16=value;}
        }

        public override bool Flag17
        {
            get { return flag17; }
            set { flag17=value;}
        }

        public override bool Flag18
        {
            get { return flag18; }
            set { flag18=value;}
        }

        public override bool Flag19
        {
            get { return flag19; }
            set { flag19=value;}
        }

        public override bool Flag20
        {
            get { return flag20; }
            set { flag20=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is zero after Clear.
        /// </summary>
        public override double FreeSlack
        {
            get { return freeSlack; }
            set { freeSlack=value;}
        }

        /// <summary>
        /// The task's ID from task.ID.ToString(), so an ID of 12 is stored as "12". It is logged at
        /// Verbose level right after being read. Clear sets it to an empty string.
        /// </summary>
        public override string ID
        {
            get { return id; }
            set { id=value;}
        }

        /// <summary>
        /// Parsed without a guard. LateStart follows the same way.
        /// </summary>
        public override DateTime LateFinish
        {
            get { return lateFinish; }
            set { lateFinish=value;}
        }

        public override DateTime LateStart
        {
            get { return lateStart; }
            set { lateStart=value;}
        }

        /// <summary>
        /// LevelIndividualAssignments, LevelingCanSplit, LevelingDelay and LinkedFields are not
        /// read by Convert. They are false or zero after Clear.
        /// </summary>
        public override bool LevelIndividualAssignments
        {
            get { return levelIndividualAssignments; }
            set { levelIndividualAssignments=value;}
        }

        public override bool LevelingCanSplit
        {
            get { return levelingCanSplit; }
            set { levelingCanSplit=value;}
        }

        public override double LevelingDelay
        {
            get { return levelingDelay; }
            set { levelingDelay=value;}
        }

        public override bool LinkedFields
        {
            get { return linkedFields; }
            set { linkedFields=value;}
        }

        /// <summary>
        /// Read through ParseProjectBool without a guard. Milestone is handled the same way.
        /// </summary>
        public override bool Marked
        {
            get { return marked; }
            set { marked=value;}
        }

        public override bool Milestone
        {
            get { return milestone; }
            set { milestone=value;}
        }

        /// <summary>
        /// Copied from task.Name and logged at Verbose level. The children's task names appear in
        /// the progress StatusText, not this one.
        /// </summary>
        public override string Name
        {
            get { return name; }
            set { name=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is an empty string after Clear.
        /// </summary>
        public override string Notes
        {
            get { return notes; }
            set { notes=value;}
        }

        /// <summary>
        /// Number1 through Number20 are assigned straight from the COM property, without
        /// ParseProjectDouble. Each has its own #ERROR guard that stores 0.
        /// </summary>
        public override double Number1
        {
            get { return number1; }
            set { number1=value;}
        }

        public override double Number2
        {
            get { return number2; }
            set { number2=value;}
        }

        public override double Number3
        {
            get { return number3; }
            set { number3=value;}
        }

        public override double Number4
        {
            get { return number4; }
            set { number4=value;}
        }

        public override double Number5
        {
            get { return number5; }
            set { number5=value;}
        }

        public override double Number6
        {
            get { return number6; }
            set { number6=value;}
        }

        public override double Number7
        {
            get { return number7; }
            set { number7=value;}
        }

        public override double Number8
        {
            get { return number8; }
            set { number8=value;}
        }

        public override double Number9
        {
            get { return number9; }
            set { number9=value;}
        }

        public override double Number10
        {
            get { return number10; }
            set { number10=value;}
        }

        public override double Number11
        {
            get { return number11; }
            set { number11=value;}
        }

        public override double Number12
        {
            get { return number12; }
            set { number12=value;}
        }

        public override double Number13
        {
            get { return number13; }
            set { number13=value;}
        }

        public override double Number14
        {
            get { return number14; }
            set { number14=value;}
        }

        public override double Number15
        {
            get { return number15; }
            set { number15=value;}
        }

        public override double Number16
        {
            get { return number16; }
            set { number16=value;}
        }

        public override double Number17
        {
            get { return number17; }
            set { number17=value;}
        }

        public override double Number18
        {
            get { return number18; }
            set { number18=value;}
        }

        public override double Number19
        {
            get { return number19; }
            set { number19=value;}
        }

        public override double Number20
        {
            get { return number20; }
            set { number20=value;}
        }

        /// <summary>
        /// Copied from task.OutlineLevel. It is 0 on a new instance and after Clear.
        /// </summary>
        public override int OutlineLevel
        {
            get { return outlineLevel; }
            set { outlineLevel=value;}
        }

        /// <summary>
        /// Backing list for OutlineChildren. It is null until first read, or until a caller assigns
        /// it.
        /// </summary>
        List<IBelrovelTask> outlineChildren;
        /// <summary>
        /// Created on first read, so callers and Convert can always Add to it. Convert appends
        /// converted children here, so the list grows with each Convert unless Clear has emptied it
        /// first.
        /// </summary>
        public override List<IBelrovelTask> OutlineChildren
        {
            get
            {
                if (outlineChildren == null) 
                    outlineChildren = new List<IBelrovelTask>();
                return outlineChildren;
            }
            set
            {
                // Null is accepted here, and the next read replaces it with a new empty list.
                outlineChildren = value;
            }
        }

        /// <summary>
        /// OutlineCode1 through OutlineCode10 are not read by Convert. They are empty strings after
        /// Clear.
        /// </summary>
        public override string OutlineCode1
        {
            get { return outlineCode1; }
            set { outlineCode1=value;}
        }

        public override string OutlineCode2
        {
            get { return outlineCode2; }
            set { outlineCode2=value;}
        }

        public override string OutlineCode3
        {
            get { return outlineCode3; }
            set { outlineCode3=value;}
        }

        public override string OutlineCode4
        {
            get { return outlineCode4; }
            set { outlineCode4=value;}
        }

        public override string OutlineCode5
        {
            get { return outlineCode5; }
            set { outlineCode5=value;}
        }

        public override string OutlineCode6
        {
            get { return outlineCode6; }
            set { outlineCode6=value;}
        }

        public override string OutlineCode7
        {
            get { return outlineCode7; }
            set { outlineCode7=value;}
        }

        public override string OutlineCode8
        {
            get { return outlineCode8; }
            set { outlineCode8=value;}
        }

        public override string OutlineCode9
        {
            get { return outlineCode9; }
            set { outlineCode9=value;}
        }

        public override string OutlineCode10
        {
            get { return outlineCode10; }
            set { outlineCode10=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is an empty string after Clear.
        /// </summary>
        public override string OutlineNumber
        {
            get { return outlineNumber; }
            set { outlineNumber=value;}
        }

        /// <summary>
        /// Overallocated, OvertimeCost and OvertimeWork are not read by Convert. They are false or
        /// zero after Clear.
        /// </summary>
        public override bool Overallocated
        {
            get { return overallocated; }
            set { overallocated=value;}
        }

        public override double OvertimeCost
        {
            get { return overtimeCost; }
            set { overtimeCost=value;}
        }

        public override double OvertimeWork
        {
            get { return overtimeWork; }
            set { overtimeWork=value;}
        }

        /// <summary>
        /// Read only after all outline children have been converted. If converting a descendant
        /// throws, this keeps its previous value.
        /// </summary>
        public override double PercentComplete
        {
            get { return percentComplete; }
            set { percentComplete=value;}
        }

        /// <summary>
        /// Read right after PercentComplete, so it is subject to the same ordering.
        /// </summary>
        public override double PercentWorkComplete
        {
            get { return percentWorkComplete; }
            set { percentWorkComplete=value;}
        }

        /// <summary>
        /// The raw predecessor text from task.Predecessors. UniqueIDPredecessors and
        /// WBSPredecessors hold the other two forms.
        /// </summary>
        public override string Predecessors
        {
            get { return predecessors; }
            set { predecessors=value;}
        }

        /// <summary>
        /// Convert assigns neither PreleveledFinish nor PreleveledStart. Both are DateTime.MinValue
        /// after Clear.
        /// </summary>
        public override DateTime PreleveledFinish
        {
            get { return preleveledFinish; }
            set { preleveledFinish=value;}
        }

        public override DateTime PreleveledStart
        {
            get { return preleveledStart; }
            set { preleveledStart=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is zero after Clear.
        /// </summary>
        public override int Priority
        {
            get { return priority; }
            set { priority=value;}
        }

        /// <summary>
        /// Copied as given from task.Project.
        /// </summary>
        public override string Project
        {
            get { return project; }
            set { project=value;}
        }

        /// <summary>
        /// Recurring, RegularWork and the Remaining values that follow are not read by Convert.
        /// They are false or zero after Clear.
        /// </summary>
        public override bool Recurring
        {
            get { return recurring; }
            set { recurring=value;}
        }

        public override double RegularWork
        {
            get { return regularWork; }
            set { regularWork=value;}
        }

        public override double RemainingCost
        {
            get { return remainingCost; }
            set { remainingCost=value;}
        }

        public override double RemainingDuration
        {
            get { return remainingDuration; }
            set { remainingDuration=value;}
        }

        public override double RemainingOvertimeCost
        {
            get { return remainingOvertimeCost; }
            set { remainingOvertimeCost=value;}
        }

        public override double RemainingOvertimeWork
        {
            get { return remainingOvertimeWork; }
            set { remainingOvertimeWork=value;}
        }

        public override double RemainingWork
        {
            get { return remainingWork; }
            set { remainingWork=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is an empty string after Clear.
        /// </summary>
        public override string ResourceInitials
        {
            get { return resourceInitials; }
            set { resourceInitials=value;}
        }

        /// <summary>
        /// The raw names text from task.ResourceNames. It is kept separately from the Resources
        /// list, which Convert builds from task.Resources.
        /// </summary>
        public override string ResourceNames
        {
            get { return resourceNames; }
            set { resourceNames=value;}
        }

        /// <summary>
        /// Backing list for Resources. It is null until first read, or until a caller assigns it.
        /// </summary>
        List<IResource> resources;
        /// <summary>
        /// Created lazily like OutlineChildren. Convert replaces it with a new list on every run,
        /// so a Copy taken earlier keeps the old list. Clear does not touch it.
        /// </summary>
        public override List<IResource> Resources
        {
            get
            {
                if (resources == null) resources = new List<IResource>();
                return resources;
            }
            set
            {
                // Null is accepted, and the next read creates an empty list.
                resources = value;
            }
        }

        /// <summary>
        /// Convert does not assign this. It is false after Clear.
        /// </summary>
        public override bool ResponsePending
        {
            get { return responsePending; }
            set { responsePending=value;}
        }

        /// <summary>
        /// Parsed by ParseProjectDate without a guard.
        /// </summary>
        public override DateTime Resume
        {
            get { return resume; }
            set { resume=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is false after Clear.
        /// </summary>
        public override bool Rollup
        {
            get { return rollup; }
            set { rollup=value;}
        }

        /// <summary>
        /// The main start date, read inside an #ERROR guard that stores DateTime.MinValue.
        /// </summary>
        public override DateTime Start
        {
            get { return start; }
            set { start=value;}
        }

        /// <summary>
        /// Start1 through Start10 are not read by Convert. They are DateTime.MinValue after Clear.
        /// </summary>
        public override DateTime Start1
        {
            get { return start1; }
            set { start1=value;}
        }

        public override DateTime Start2
        {
            get { return start2; }
            set { start2=value;}
        }

        public override DateTime Start3
        {
            get { return start3; }
            set { start3=value;}
        }

        public override DateTime Start4
        {
            get { return start4; }
            set { start4=value;}
        }

        public override DateTime Start5
        {
            get { return start5; }
            set { start5=value;}
        }

        public override DateTime Start6
        {
            get { return start6; }
            set { start6=value;}
        }

        public override DateTime Start7
        {
            get { return start7; }
            set { start7=value;}
        }

        public override DateTime Start8
        {
            get { return start8; }
            set { start8=value;}
        }

        public override DateTime Start9
        {
            get { return start9; }
            set { start9=value;}
        }

        public override DateTime Start10
        {
            get { return start10; }
            set { start10=value;}
        }

        /// <summary>
        /// Convert assigns neither StartSlack nor StartVariance. Both are zero after Clear.
        /// </summary>
        public override double StartSlack
        {
            get { return startSlack; }
            set { startSlack=value;}
        }

        public override double StartVariance
        {
            get { return startVariance; }
            set { startVariance=value;}
        }

        /// <summary>
        /// Neither Convert nor Clear assigns this, so it holds only what a caller sets.
        /// </summary>
        public override DateTime StatusDate
        {
            get { return statusDate; }
            set { statusDate=value;}
        }

        /// <summary>
        /// Parsed by ParseProjectDate without a guard, right after the guarded Start.
        /// </summary>
        public override DateTime Stop
        {
            get { return stop; }
            set { stop=value;}
        }

        /// <summary>
        /// Copied as given. Successors below is handled the same way.
        /// </summary>
        public override string Subproject
        {
            get { return subproject; }
            set { subproject=value;}
        }

        public override string Successors
        {
            get { return successors; }
            set { successors=value;}
        }

        /// <summary>
        /// Read through ParseProjectBool without a guard.
        /// </summary>
        public override bool Summary
        {
            get { return summary; }
            set { summary=value;}
        }

        /// <summary>
        /// Set to "Project" at the very start of every Convert. Clear leaves it.
        /// </summary>
        public override string TaskProvider
        {
            get { return taskProvider; }
            set { taskProvider=value;}
        }

        /// <summary>
        /// Text1 through Text30 are copied straight from the COM task. Each has its own #ERROR
        /// guard that stores an empty string, which is also the Clear value.
        /// </summary>
        public override string Text1
        {
            get { return text1; }
            set { text1=value;}
        }

        public override string Text2
        {
            get { return text2; }
            set { text2=value;}
        }

        public override string Text3
        {
            get { return text3; }
            set { text3=value;}
        }

        public override string Text4
        {
            get { return text4; }
            set { text4=value;}
        }

        public override string Text5
        {
            get { return text5; }
            set { text5=value;}
        }

        public override string Text6
        {
            get { return text6; }
            set { text6=value;}
        }

        public override string Text7
        {
            get { return text7; }
            set { text7=value;}
        }

        public override string Text8
        {
            get { return text8; }
            set { text8=value;}
        }

        public override string Text9
        {
            get { return text9; }
            set { text9=value;}
        }

        public override string Text10
        {
            get { return text10; }
            set { text10=value;}
        }

        public override string Text11
        {
            get { return text11; }
            set { text11=value;}
        }

        public override string Text12
        {
            get { return text12; }
            set { text12=value;}
        }

        public override string Text13
        {
            get { return text13; }
            set { text13=value;}
        }

        public override string Text14
        {
            get { return text14; }
            set { text14=value;}
        }

        public override string Text15
        {
            get { return text15; }
            set { text15=value;}
        }

        public override string Text16
        {
            get { return text16; }
            set { text16=value;}
        }

        public override string Text17
        {
            get { return text17; }
            set { text17=value;}
        }

        public override string Text18
        {
            get { return text18; }
            set { text18=value;}
        }

        public override string Text19
        {
            get { return text19; }
            set { text19=value;}
        }

        public override string Text20
        {
            get { return text20; }
            set { text20=value;}
        }

        public override string Text21
        {
            get { return text21; }
            set { text21=value;}
        }

        public override string Text22
        {
            get { return text22; }
            set { text22=value;}
        }

        public override string Text23
        {
            get { return text23; }
            set { text23=value;}
        }

        public override string Text24
        {
            get { return text24; }
            set { text24=value;}
        }

        public override string Text25
        {
            get { return text25; }
            set { text25=value;}
        }

        public override string Text26
        {
            get { return text26; }
            set { text26=value;}
        }

        public override string Text27
        {
            get { return text27; }
            set { text27=value;}
        }

        public override string Text28
        {
            get { return text28; }
            set { text28=value;}
        }

        public override string Text29
        {
            get { return text29; }
            set { text29=value;}
        }

        public override string Text30
        {
            get { return text30; }
            set { text30=value;}
        }

        /// <summary>
        /// Read without a guard, after the last text field.
        /// </summary>
        public override double TotalSlack
        {
            get { return totalSlack; }
            set { totalSlack=value;}
        }


        /// <summary>
        /// Set by Convert to the name that Win32Helper.GetUniversalName returns for the path passed
        /// in. If that lookup throws or returns nothing, it is the path itself with any leading
        /// "&lt;&gt;\" removed. Clear does not reset it.
        /// </summary>
        public override string UniqueQualifier
        {
            get { return uniqueQualifier; }
            set { uniqueQualifier = value; }
        }

        /// <summary>
        /// task.UniqueID as a string. This is the same form Convert uses as the key when checking
        /// children against the filter dictionary.
        /// </summary>
        public override string UniqueID
        {
            get { return uniqueID; }
            set { uniqueID=value;}
        }

        /// <summary>
        /// The raw text from task.UniqueIDPredecessors. UniqueIDSuccessors is copied the same way.
        /// </summary>
        public override string UniqueIDPredecessors
        {
            get { return uniqueIDPredecessors; }
            set { uniqueIDPredecessors=value;}
        }

        public override string UniqueIDSuccessors
        {
            get { return uniqueIDSuccessors; }
            set { uniqueIDSuccessors=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is false after Clear.
        /// </summary>
        public override bool UpdateNeeded
        {
            get { return updateNeeded; }
            set { updateNeeded=value;}
        }

        /// <summary>
        /// Stored as a string, not a number: the parsed value rounded to four decimals, or "0" when
        /// it is not a number. Clear sets it to an empty string instead, so a cleared task differs
        /// from a converted one.
        /// </summary>
        public override string VAC
        {
            get { return vac; }
            set { vac=value;}
        }

        /// <summary>
        /// Copied as given, as are WBSPredecessors and WBSSuccessors.
        /// </summary>
        public override string WBS
        {
            get { return wbs; }
            set { wbs=value;}
        }

        public override string WBSPredecessors
        {
            get { return wbsPredecessors; }
            set { wbsPredecessors=value;}
        }

        public override string WBSSuccessors
        {
            get { return wbsSuccessors; }
            set { wbsSuccessors=value;}
        }

        /// <summary>
        /// The last value Convert reads, through ParseProjectDouble without rounding.
        /// </summary>
        public override double Work
        {
            get { return work; }
            set { work=value;}
        }

        /// <summary>
        /// Convert does not assign this. It is zero after Clear.
        /// </summary>
        public override double WorkVariance
        {
            get { return workVariance; }
            set { workVariance=value;}
        }

        /// <summary>
        /// Neither Convert nor Clear touches these three auto-properties. They start at 0, hold
        /// only what callers set, and are carried over by Copy.
        /// </summary>
        public override double BestCaseDuration { get; set; }
        public override double WorstCaseDuration { get; set; }
        public override double MostLikelyCaseDuration { get; set; }
        #endregion

        /// <summary>
        /// MemberwiseClone makes a shallow copy. Value fields and string references are copied, but
        /// the copy shares the same OutlineChildren and Resources list objects (once created), the
        /// progress handler and the filter dictionary. Adding to or clearing either list through
        /// one object therefore changes it for both, while a later Convert on one gives only that
        /// object a new Resources list.
        /// </summary>
        public override IBelrovelTask Copy()
        {
            return this.MemberwiseClone() as IBelrovelTask;
        }

        /// <summary>
        /// Collects the warning lines from every Convert on this instance. Nothing in this class
        /// empties it.
        /// </summary>
        string lastMessage = "";

        //member variables below
        private EventHandler<SPACommon.Objects.TaskExtractionArgs> extractionUpdate;
        /// <summary>
        /// The file name given to a converting constructor. It is used only to build ProjectName in
        /// progress events, and is null for the plain constructor.
        /// </summary>
        private string currentFileName;
        /// <summary>
        /// The dictionary the converting constructors pass to Convert. Its keys are task UniqueIDs
        /// as strings.
        /// </summary>
        private Dictionary<string, string> filteredTasks;
        /// <summary>
        /// Chooses whether Convert reads the GetField-based values, meaning Manual, Active, the
        /// text fields, the scheduled values and Warning.
        /// </summary>
        private bool isProject2010;
        /// <summary>
        /// hadWarning is set by every #ERROR substitution and stays set for the life of the
        /// instance.
        /// </summary>
        private bool hadError, hadWarning;

        /// <summary>
        /// Gates StartWatch and StopWatch. While it is true, both write log lines at Full level.
        /// </summary>
        bool profiling = true;

        //Project 2010 constants
        private int pjTaskManual = 188744960;
        /// <summary>
        /// These integers are cast to PjField and passed to Task.GetField on the Project 2010 path.
        /// GetField returns text, which Convert then compares or parses. They are instance fields,
        /// so each task carries its own copy.
        /// </summary>
        private int pjTaskActive = 188744959;
        private int pjTaskDurationText = 188744967;
        private int pjTaskBaselineDurationText = 188744981;
        private int pjTaskBaselineFinishText = 188744980;
        private int pjTaskBaselineStartText = 188744979;
        private int pjTaskScheduledDuration = 188745020;
        private int pjTaskScheduledStart = 188745018;
        private int pjTaskScheduledFinish = 188745019;
        private int pjTaskStartText = 188744965;
        private int pjTaskFinishText = 188744966;
        private int pjTaskWarning = 188744962;

        /// <summary>
        /// Starts true, the same value that Clear and the GetField fallback set.
        /// </summary>
        private bool active = true;
        /// <summary>
        /// Has no initialiser, so it is null until Convert, Clear or the setter assigns it.
        /// </summary>
        private string durationText;
        private bool warning;
        /// <summary>
        /// These text fields start as empty strings and are never reset by Clear. They change only
        /// on a Project 2010 conversion or through their setters.
        /// </summary>
        private string baselineDurationText = "";
        private string baselineFinishText = "";
        private string baselineStartText = "";
        private string finishText = "";
        private string startText = "";
        private string scheduledDuration = "";
        /// <summary>
        /// DateTime.MinValue marks "no scheduled date", the same value Convert stores when Project
        /// reports "NA".
        /// </summary>
        private DateTime scheduledStart = DateTime.MinValue;
        private DateTime scheduledFinish = DateTime.MinValue;
        private double acwp;
        private double actualDuration;
        private DateTime actualFinish;
        private double actualOvertimeCost;
        private double actualOvertimeWork;
        private DateTime actualStart;
        private double actualWork;
        private double baselineCost;
        private double baselineDuration;
        private bool baselineDurationEstimated;
        private DateTime baselineFinish;
        private DateTime baselineStart;
        private double baselineWork;
        private double bcwp;
        private double bcws;
        private string calendar;
        private ConstraintType constraintType;
        private ConstraintType constraintType2;
        private DateTime constraintDate;
        private DateTime constraintDate2;
        private double cost;
        private double cost1;
        private double cost2;
        private double cost3;
        private double cost4;
        private double cost5;
        private double cost6;
        private double cost7;
        private double cost8;
        private double cost9;
        private double cost10;
        private double costVariance;
        private DateTime created;
        private bool critical;
        private DateTime date1;
        private DateTime date2;
        private DateTime date3;
        private DateTime date4;
        private DateTime date5;
        private DateTime date6;
        private DateTime date7;
        private DateTime date8;
        private DateTime date9;
        private DateTime date10;
        private string deadline;
        private double duration;
        private double duration1;
        private double duration2;
        private double duration3;
        private double duration4;
        private double duration5;
        private double duration6;
        private double duration7;
        private double duration8;
        private double duration9;
        private double duration10;
        private bool durationEstimated1;
        private bool durationEstimated2;
        private bool durationEstimated3;
        private bool durationEstimated4;
        private bool durationEstimated5;
        private bool durationEstimated6;
        private bool durationEstimated7;
        private bool durationEstimated8;
        private bool durationEstimated9;
        private bool durationEstimated10;
        private double durationVariance;
        private DateTime earlyFinish;
        private DateTime earlyStart;
        private bool effortDriven;
        private bool estimated;
        private bool externalTask;
        private DateTime finish;
        private DateTime finish1;
        private DateTime finish2;
        private DateTime finish3;
        private DateTime finish4;
        private DateTime finish5;
        private DateTime finish6;
        private DateTime finish7;
        private DateTime finish8;
        private DateTime finish9;
        private DateTime finish10;
        private double finishSlack;
        private double finishVariance;
        private double fixedCost;
        private int fixedCostAccrual;
        private bool flag1;
        private bool flag2;
        private bool flag3;
        private bool flag4;
        private bool flag5;
        private bool flag6;
        private bool flag7;
        private bool flag8;
        private bool flag9;
        private bool flag10;
        private bool flag11;
        private bool flag12;
        private bool flag13;
        private bool flag14;
        private bool flag15;
        private bool flag16;
        private bool flag17;
        private bool flag18;
        private bool flag19;
        private bool flag20;
        private double freeSlack;
        private string id;
        private DateTime lateFinish;
        private DateTime lateStart;
        private bool levelIndividualAssignments;
        private bool levelingCanSplit;
        private double levelingDelay;
        private bool linkedFields;
        private bool manual;
        private bool marked;
        private bool milestone;
        private string name;
        private string notes;
        private double number1;
        private double number2;
        private double number3;
        private double number4;
        private double number5;
        private double number6;
        private double number7;
        private double number8;
        private double number9;
        private double number10;
        private double number11;
        private double number12;
        private double number13;
        private double number14;
        private double number15;
        private double number16;
        private double number17;
        private double number18;
        private double number19;
        private double number20;
        /// <summary>
        /// The explicit 0 matches what Clear sets.
        /// </summary>
        private int outlineLevel = 0;
        private string outlineCode1;
        private string outlineCode2;
        private string outlineCode3;
        private string outlineCode4;
        private string outlineCode5;
        private string outlineCode6;
        private string outlineCode7;
        private string outlineCode8;
        private string outlineCode9;
        private string outlineCode10;
        private string outlineNumber;
        private bool overallocated;
        private double overtimeCost;
        private double overtimeWork;
        private double percentComplete;
        private double percentWorkComplete;
        private string predecessors;
        private DateTime preleveledFinish;
        private DateTime preleveledStart;
        private int priority;
        private string project;
        private bool recurring;
        private double regularWork;
        private double remainingCost;
        private double remainingDuration;
        private double remainingOvertimeCost;
        private double remainingOvertimeWork;
        private double remainingWork;
        private string resourceInitials;
        private string resourceNames;
        private bool responsePending;
        private DateTime resume;
        private bool rollup;
        private DateTime start;
        private DateTime start1;
        private DateTime start2;
        private DateTime start3;
        private DateTime start4;
        private DateTime start5;
        private DateTime start6;
        private DateTime start7;
        private DateTime start8;
        private DateTime start9;
        private DateTime start10;
        private double startSlack;
        private double startVariance;
        private DateTime statusDate;
        private DateTime stop;
        private string subproject;
        private string successors;
        private bool summary;
        private string taskProvider;
        private string text1;
        private string text2;
        private string text3;
        private string text4;
        private string text5;
        private string text6;
        private string text7;
        private string text8;
        private string text9;
        private string text10;
        private string text11;
        private string text12;
        private string text13;
        private string text14;
        private string text15;
        private string text16;
        private string text17;
        private string text18;
        private string text19;
        private string text20;
        private string text21;
        private string text22;
        private string text23;
        private string text24;
        private string text25;
        private string text26;
        private string text27;
        private string text28;
        private string text29;
        private string text30;
        private double totalSlack;
        private string uniqueQualifier;
        private string uniqueID;
        private string uniqueIDPredecessors;
        private string uniqueIDSuccessors;
        private bool updateNeeded;
        private string vac;
        private string wbs;
        private string wbsPredecessors;
        private string wbsSuccessors;
        private double work;
        private double workVariance;

        /// <summary>
        /// Shortcut for the full Convert with recursion into outline children turned on.
        /// </summary>
        public bool Convert(object o, string uniqueQualifier, int level, 
            Dictionary<string, string> filteredTasks)
        {
            return Convert(o, uniqueQualifier, level, filteredTasks, true);
        }

        /// <summary>
        /// Copies the supported fields of a Microsoft Project Task into this object in a fixed
        /// order: the version-specific texts, then scheduling and custom fields, then (optionally)
        /// the outline children, then the rest. o must be a
        /// Microsoft.Office.Interop.MSProject.Task, because the as-cast yields null for anything
        /// else and the first member access then throws. It returns true whenever it finishes, and
        /// it signals other failures by exception after the fields read so far have already been
        /// stored.
        /// </summary>
        public bool Convert(object o, string uniqueQualifier, int level, 
            Dictionary<string, string> filteredTasks, bool recurseChildren)
        {
            Microsoft.Office.Interop.MSProject.Task task = o as Microsoft.Office.Interop.MSProject.Task;

            // Set first, so even a conversion that throws partway through is marked as coming from
            // Project.
            taskProvider = "Project";
            // Rounded to two decimals, so 1234.5678 becomes 1234.57. Like every unguarded read, a
            // failure here ends Convert.
            acwp = Math.Round(SPAInternal.ProjectUtils.ParseProjectDouble(task.ACWP), 2);
            // Stays empty if GetUniversalName throws, which makes the code below fall back to the
            // plain path.
            string tempUniversalName="";
            //Clean up path if needed and make sure it has a UniversalName
            if (uniqueQualifier.StartsWith(@"<>\"))
            {
                // Removes the three-character "<>\" prefix, so "<>\Plans\a.mpp" becomes
                // "Plans\a.mpp". The trimmed local value is also the path that children receive. A
                // null uniqueQualifier throws at the StartsWith check.
                uniqueQualifier = uniqueQualifier.Substring(3, uniqueQualifier.Length - 3);
            }
            try
            {
                // Any exception from this lookup is swallowed by the empty catch, so a path that
                // cannot be resolved still converts.
                tempUniversalName = SPAInternal.Win32Helper.GetUniversalName(uniqueQualifier);
            }
            catch (Exception)
            {
            }
            // A null or empty result falls back to the path as passed in, after any trimming.
            if (!string.IsNullOrEmpty(tempUniversalName))
            {
                this.uniqueQualifier = tempUniversalName;
            }
            else
            {
                //use wha't we got and see what happens
                this.uniqueQualifier = uniqueQualifier;
            }


            //2010
            if (isProject2010)
            {
                // Every value in this block comes from GetField as text. One try wraps the whole
                // block, so the first exception skips the rest of it, and the catch then resets
                // only manual, active and durationText.
                string manualStr, activeStr, warningStr, tempString;
                try
                {
                    manualStr = task.GetField((Microsoft.Office.Interop.MSProject.PjField)pjTaskManual);
                    activeStr = task.GetField((Microsoft.Office.Interop.MSProject.PjField)pjTaskActive);
                    // Any text except "auto scheduled" (after ToLower) marks the task manual. For
                    // example, "Manually Scheduled" gives true and "Auto Scheduled" gives false. A
                    // null manualStr throws here and lands in the catch.
                    manual = (manualStr.ToLower() == "auto scheduled" ? false : true);
                    // "No" in any case makes the task inactive, and "Yes" or any other text keeps
                    // it active. Both values are decided before the duration text is read.
                    active = (activeStr.ToLower() == "no" ? false : true);
                    durationText = task.GetField((Microsoft.Office.Interop.MSProject.PjField)pjTaskDurationText);
                    baselineDurationText = task.GetField((Microsoft.Office.Interop.MSProject.PjField)pjTaskBaselineDurationText);
                    baselineFinishText = task.GetField((Microsoft.Office.Interop.MSProject.PjField)pjTaskBaselineFinishText);
                    baselineStartText = task.GetField((Microsoft.Office.Interop.MSProject.PjField)pjTaskBaselineStartText);

                    startText = task.GetField((Microsoft.Office.Interop.MSProject.PjField)pjTaskStartText);
                    finishText = task.GetField((Microsoft.Office.Interop.MSProject.PjField)pjTaskFinishText);

                    // Kept as the raw GetField text, with no "NA" check or parsing.
                    scheduledDuration = task.GetField((Microsoft.Office.Interop.MSProject.PjField)pjTaskScheduledDuration);
                    tempString = task.GetField((Microsoft.Office.Interop.MSProject.PjField)pjTaskScheduledStart);
                    // An empty string leaves scheduledStart unchanged, which is DateTime.MinValue
                    // on a new instance.
                    if (!string.IsNullOrEmpty(tempString))
                    {
                        // "NA" in any case, with surrounding spaces, maps to DateTime.MinValue.
                        // Anything else goes to DateTime.Parse under the current culture. Text it
                        // cannot parse throws into the catch below, so scheduledFinish and warning
                        // are not read.
                        if (tempString.ToUpper().Trim() == "NA") this.scheduledStart = DateTime.MinValue;
                        else scheduledStart = DateTime.Parse(tempString);
                    }
                    tempString = task.GetField((Microsoft.Office.Interop.MSProject.PjField)pjTaskScheduledFinish);
                    if (!string.IsNullOrEmpty(tempString))
                    {
                        // Same handling as the start. For example, " na " also becomes
                        // DateTime.MinValue because of Trim and ToUpper.
                        if (tempString.ToUpper().Trim() == "NA") this.scheduledFinish = DateTime.MinValue;
                        else scheduledFinish = DateTime.Parse(tempString);
                    }
                    warningStr = task.GetField((Microsoft.Office.Interop.MSProject.PjField)pjTaskWarning);
                    // An empty warning text leaves the field as it was instead of clearing it.
                    if (!string.IsNullOrEmpty(warningStr))
                    {
                        warning = (warningStr.ToLower() == "no" ? false : true);
                    }
                }
                catch (Exception)
                {
                    //this is here for a 2013->2010 situation, where the field query will
                    //set an error due to it not being an available field

                    manual = false;
                    // This fallback runs for any exception in the block. Fields assigned before
                    // the failure, such as the baseline texts, keep their new values.
                    active = true;
                    durationText = "";
                }
            }
            // Logged once per task at Verbose level, after the version-specific block, showing the
            // qualifier chosen above.
            Globals.Log.WriteLogLine(SPAInternal.LogType.Verbose, "UniqueQualifier = " + this.uniqueQualifier);
            // ProjectUtils parse calls outside a try have no #ERROR guard, so an exception from
            // any of them ends Convert with every earlier field already stored.
            actualDuration = SPAInternal.ProjectUtils.ParseProjectDouble(task.ActualDuration);
            actualFinish = SPAInternal.ProjectUtils.ParseProjectDate(task.ActualFinish);
            actualStart = SPAInternal.ProjectUtils.ParseProjectDate(task.ActualStart);
            // BaselineCost, BCWP and BCWS are rounded to two decimals like ACWP, while
            // BaselineDuration and BaselineWork are kept unrounded.
            baselineCost = Math.Round(SPAInternal.ProjectUtils.ParseProjectDouble(task.BaselineCost), 2);
            baselineDuration = SPAInternal.ProjectUtils.ParseProjectDouble(task.BaselineDuration);
            baselineFinish = SPAInternal.ProjectUtils.ParseProjectDate(task.BaselineFinish);
            baselineStart = SPAInternal.ProjectUtils.ParseProjectDate(task.BaselineStart);
            baselineWork = SPAInternal.ProjectUtils.ParseProjectDouble(task.BaselineWork);
            bcwp = Math.Round(SPAInternal.ProjectUtils.ParseProjectDouble(task.BCWP), 2);
            bcws = Math.Round(SPAInternal.ProjectUtils.ParseProjectDouble(task.BCWS), 2);
            // The code is parsed before the defaults below are set and mapped afterwards, so the
            // defaults never overwrite a mapped value.
            int constraintTypeCode = SPAInternal.ProjectUtils.ParseProjectInt(task.ConstraintType);
            calendar = task.Calendar;
            // Resetting both slots on every call means a second Convert on the same object never
            // carries over a constraint from the first.
            constraintType = ConstraintType.AsSoonAsPossible;
            constraintType2 = ConstraintType.AsSoonAsPossible;
            // Project's ConstraintType codes 0 through 7 map one to one onto the enum members named
            // in the cases. Any other value leaves the AsSoonAsPossible default set just above.
            // constraintType2 is always AsSoonAsPossible after Convert.
            switch (constraintTypeCode)
            {
                case 0:
                    constraintType = ConstraintType.ASAP;
                    break;
                case 1:
                    constraintType = ConstraintType.ALAP;
                    break;
                case 2:
                    constraintType = ConstraintType.MSO;
                    break;
                case 3:
                    constraintType = ConstraintType.MFO;
                    break;
                case 4:
                    constraintType = ConstraintType.SNET;
                    break;
                case 5:
                    constraintType = ConstraintType.SNLT;
                    break;
                case 6:
                    constraintType = ConstraintType.FNET;
                    break;
                case 7:
                    constraintType = ConstraintType.FNLT;
                    break;
            }
            // Read without a guard, right after the constraint type is mapped.
            constraintDate = SPAInternal.ProjectUtils.ParseProjectDate(task.ConstraintDate);
            // This is the first guarded read. If the exception message contains "#ERROR", the
            // field gets a neutral default, a line is appended to lastMessage and hadWarning is
            // set. Any other exception is rethrown by the bare throw, which keeps its stack trace
            // and stops Convert with earlier fields already stored.
            try
            {
                cost = SPAInternal.ProjectUtils.ParseProjectDouble(task.Cost);
            }
            catch (Exception ecost)
            {
                if (ecost.Message.Contains("#ERROR"))
                {
                    // The message names the field, written here as "cost". That name is the only
                    // record of which value was replaced.
                    this.lastMessage += "Error extracting field cost.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    cost = 0d;
                }
                else
                    throw;
            }
            // Unguarded, unlike the Cost read just before it.
            critical = SPAInternal.ProjectUtils.ParseProjectBool(task.Critical);
            try
            {
                // Each custom date has its own try, so #ERROR in Date1 does not stop Date2 through
                // Date10 from being read.
                date1 = SPAInternal.ProjectUtils.ParseProjectDate(task.Date1);
            }
            catch (Exception e1)
            {
                if (e1.Message.Contains("#ERROR"))
                {
                    this.lastMessage += "Error extracting field Date1.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    // DateTime.MinValue is also the value Clear uses, so a replaced date looks the
                    // same as an unset one. Only LastMessage tells them apart.
                    date1 = DateTime.MinValue;
                }
                else
                    throw;
            }
            try
            {
                date2 = SPAInternal.ProjectUtils.ParseProjectDate(task.Date2);
            }
            catch (Exception e2)
            {
                if (e2.Message.Contains("#ERROR"))
                {
                    this.lastMessage += "Error extracting field Date2.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    date2 = DateTime.MinValue;
                }
                else
                    throw;
            }
            try
            {
                date3 = SPAInternal.ProjectUtils.ParseProjectDate(task.Date3);
            }
            catch (Exception e3)
            {
                if (e3.Message.Contains("#ERROR"))
                {
                    // From Date3 onward the message is built with String.Format. The text has the
                    // same shape as the concatenated messages for Date1 and Date2.
                    this.lastMessage += String.Format("Error extracting field Date3.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    date3 = DateTime.MinValue;
                }
                else
                    throw;
            }
            try
            {
                date4 = SPAInternal.ProjectUtils.ParseProjectDate(task.Date4);
            }
            catch (Exception e4)
            {
                if (e4.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field Date4.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    date4 = DateTime.MinValue;
                }
                else
                    throw;
            }
            try
            {
                date5 = SPAInternal.ProjectUtils.ParseProjectDate(task.Date5);
            }
            catch (Exception e5)
            {
                if (e5.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field Date5.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    date5 = DateTime.MinValue;
                }
                else
                    throw;
            }
            try
            {
                date6 = SPAInternal.ProjectUtils.ParseProjectDate(task.Date6);
            }
            catch (Exception e6)
            {
                if (e6.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field Date6.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    date6 = DateTime.MinValue;
                }
                else
                    throw;
            }
            try
            {
                date7 = SPAInternal.ProjectUtils.ParseProjectDate(task.Date7);
            }
            catch (Exception e7)
            {
                if (e7.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field Date7.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    date7 = DateTime.MinValue;
                }
                else
                    throw;
            }
            try
            {
                date8 = SPAInternal.ProjectUtils.ParseProjectDate(task.Date8);
            }
            catch (Exception e8)
            {
                if (e8.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field Date8.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    date8 = DateTime.MinValue;
                }
                else
                    throw;
            }
            try
            {
                date9 = SPAInternal.ProjectUtils.ParseProjectDate(task.Date9);
            }
            catch (Exception e9)
            {
                if (e9.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field Date9.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    date9 = DateTime.MinValue;
                }
                else
                    throw;
            }
            try
            {
                date10 = SPAInternal.ProjectUtils.ParseProjectDate(task.Date10);
            }
            catch (Exception e10)
            {
                if (e10.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field Date10.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    date10 = DateTime.MinValue;
                }
                else
                    throw;
            }
            try
            {
                // The main duration is guarded separately from the ten custom durations that
                // follow. Its message spells the field as "Duration".
                duration = SPAInternal.ProjectUtils.ParseProjectDouble(task.Duration);
            }
            catch (Exception eDur)
            {
                if (eDur.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field Duration.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    duration = 0d;
                }
                else
                    throw;
            }
            try
            {
                // Duration1 through Duration10 follow the same guard with 0 as the substitute.
                // Their messages use the lower-case form "durationN".
                duration1 = SPAInternal.ProjectUtils.ParseProjectDouble(task.Duration1);
            }
            catch (Exception edur1)
            {
                if (edur1.Message.Contains("#ERROR"))
                {
                    this.lastMessage += "Error extracting field duration1.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    duration1 = 0d;
                }
                else
                    throw;
            }
            try
            {
                duration2 = SPAInternal.ProjectUtils.ParseProjectDouble(task.Duration2);
            }
            catch (Exception edur2)
            {
                if (edur2.Message.Contains("#ERROR"))
                {
                    this.lastMessage += "Error extracting field duration2.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    duration2 = 0d;
                }
                else
                    throw;
            }
            try
            {
                duration3 = SPAInternal.ProjectUtils.ParseProjectDouble(task.Duration3);
            }
            catch (Exception edur3)
            {
                if (edur3.Message.Contains("#ERROR"))
                {
                    this.lastMessage += "Error extracting field duration3.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    duration3 = 0d;
                }
                else
                    throw;
            }
            try
            {
                duration4 = SPAInternal.ProjectUtils.ParseProjectDouble(task.Duration4);
            }
            catch (Exception edur4)
            {
                if (edur4.Message.Contains("#ERROR"))
                {
                    this.lastMessage += "Error extracting field duration4.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    duration4 = 0d;
                }
                else
                    throw;
            }
            try
            {
                duration5 = SPAInternal.ProjectUtils.ParseProjectDouble(task.Duration5);
            }
            catch (Exception edur5)
            {
                if (edur5.Message.Contains("#ERROR"))
                {
                    this.lastMessage += "Error extracting field duration5.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    duration5 = 0d;
                }
                else
                    throw;
            }
            try
            {
                duration6 = SPAInternal.ProjectUtils.ParseProjectDouble(task.Duration6);
            }
            catch (Exception edur6)
            {
                if (edur6.Message.Contains("#ERROR"))
                {
                    this.lastMessage += "Error extracting field duration6.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    duration6 = 0d;
                }
                else
                    throw;
            }
            try
            {
                duration7 = SPAInternal.ProjectUtils.ParseProjectDouble(task.Duration7);
            }
            catch (Exception edur7)
            {
                if (edur7.Message.Contains("#ERROR"))
                {
                    this.lastMessage += "Error extracting field duration7.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    duration7 = 0d;
                }
                else
                    throw;
            }
            try
            {
                duration8 = SPAInternal.ProjectUtils.ParseProjectDouble(task.Duration8);
            }
            catch (Exception edur8)
            {
                if (edur8.Message.Contains("#ERROR"))
                {
                    this.lastMessage += "Error extracting field duration8.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    duration8 = 0d;
                }
                else
                    throw;
            }
            try
            {
                duration9 = SPAInternal.ProjectUtils.ParseProjectDouble(task.Duration9);
            }
            catch (Exception edur9)
            {
                if (edur9.Message.Contains("#ERROR"))
                {
                    this.lastMessage += "Error extracting field duration9.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    duration9 = 0d;
                }
                else
                    throw;
            }
            try
            {
                duration10 = SPAInternal.ProjectUtils.ParseProjectDouble(task.Duration10);
            }
            catch (Exception edur10)
            {
                if (edur10.Message.Contains("#ERROR"))
                {
                    this.lastMessage += "Error extracting field duration10.  Field contains #ERROR." + Environment.NewLine;
                    this.hadWarning = true;
                    duration10 = 0d;
                }
                else
                    throw;
            }

            // The next four reads are unguarded. An exception from any of them ends Convert before
            // Finish is read.
            durationVariance = SPAInternal.ProjectUtils.ParseProjectDouble(task.DurationVariance);
            earlyFinish = SPAInternal.ProjectUtils.ParseProjectDate(task.EarlyFinish);
            earlyStart = SPAInternal.ProjectUtils.ParseProjectDate(task.EarlyStart);
            externalTask = SPAInternal.ProjectUtils.ParseProjectBool(task.ExternalTask);
            try
            {
                // Guarded like the custom dates, with DateTime.MinValue as the substitute.
                finish = SPAInternal.ProjectUtils.ParseProjectDate(task.Finish);
            }
            catch (Exception ef)
            {
                if (ef.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field finish.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    finish = DateTime.MinValue;
                }
                else
                    throw;
            }
            // Read without a guard between the guarded Finish and the flags.
            finishVariance = SPAInternal.ProjectUtils.ParseProjectDouble(task.FinishVariance);
            try
            {
                // Flag1 through Flag20 each go through ParseProjectBool in their own guard, and
                // false is stored on #ERROR.
                flag1 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag1);
            }
            catch (Exception e1)
            {
                if (e1.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag1.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag1 = false;
                }
                else
                    throw;
            }
            try
            {
                flag2 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag2);
            }
            catch (Exception e1)
            {
                if (e1.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag2.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag2 = false;
                }
                else
                    throw;
            }
            try
            {
                flag3 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag3);
            }
            catch (Exception e1)
            {
                if (e1.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag3.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag3 = false;
                }
                else
                    throw;
            }
            try
            {
                flag4 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag4);
            }
            catch (Exception e1)
            {
                if (e1.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag4.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag4 = false;
                }
                else
                    throw;
            }
            try
            {
                flag5 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag5);
            }
            catch (Exception e1)
            {
                if (e1.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag5.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag5 = false;
                }
                else
                    throw;
            }
            try
            {
                flag6 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag6);
            }
            catch (Exception e1)
            {
                if (e1.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag6.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag6 = false;
                }
                else
                    throw;
            }
            try
            {
                flag7 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag7);
            }
            catch (Exception e5)
            {
                if (e5.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag7.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag7 = false;
                }
                else
                    throw;
            }
            try
            {
                flag8 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag8);
            }
            catch (Exception e8)
            {
                if (e8.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag8.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag8 = false;
                }
                else
                    throw;
            }
            try
            {
                flag9 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag9);
            }
            catch (Exception e9)
            {
                if (e9.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag9.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag9 = false;
                }
                else
                    throw;
            }
            try
            {
                flag10 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag10);
            }
            catch (Exception e10)
            {
                if (e10.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag10.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag10 = false;
                }
                else
                    throw;
            }
            try
            {
                flag11 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag11);
            }
            catch (Exception e11)
            {
                if (e11.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag11.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag11 = false;
                }
                else
                    throw;
            }
            try
            {
                flag12 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag12);
            }
            catch (Exception e12)
            {
                if (e12.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag12.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag12 = false;
                }
                else
                    throw;
            }
            try
            {
                flag13 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag13);
            }
            catch (Exception e13)
            {
                if (e13.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag13.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag13 = false;
                }
                else
                    throw;
            }
            try
            {
                flag14 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag14);
            }
            catch (Exception e14)
            {
                if (e14.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag14.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag14 = false;
                }
                else
                    throw;
            }
            try
            {
                flag15 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag15);
            }
            catch (Exception e15)
            {
                if (e15.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag15.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag15 = false;
                }
                else
                    throw;
            }
            try
            {
                flag16 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag16);
            }
            catch (Exception e16)
            {
                if (e16.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag16.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag16 = false;
                }
                else
                    throw;
            }
            try
            {
                flag17 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag17);
            }
            catch (Exception e17)
            {
                if (e17.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag17.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag17 = false;
                }
                else
                    throw;
            }
            try
            {
                flag18 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag18);
            }
            catch (Exception e18)
            {
                if (e18.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag18.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag18 = false;
                }
                else
                    throw;
            }
            try
            {
                flag19 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag19);
            }
            catch (Exception e19)
            {
                if (e19.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag19.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag19 = false;
                }
                else
                    throw;
            }
            try
            {
                // This is the last flag. ID, the logging and Name after it are read without a
                // guard.
                flag20 = SPAInternal.ProjectUtils.ParseProjectBool(task.Flag20);
            }
            catch (Exception e19)
            {
                if (e19.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field flag20.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    flag20 = false;
                }
                else
                    throw;
            }
            // ToString turns the numeric ID into text, so 12 becomes "12". The task's outline
            // number is not derived from it.
            id = task.ID.ToString();
            Globals.Log.WriteLogLine(SPAInternal.LogType.Verbose, "Task ID: " + this.id);
            lateFinish = SPAInternal.ProjectUtils.ParseProjectDate(task.LateFinish);
            lateStart = SPAInternal.ProjectUtils.ParseProjectDate(task.LateStart);
            marked = SPAInternal.ProjectUtils.ParseProjectBool(task.Marked);
            milestone = SPAInternal.ProjectUtils.ParseProjectBool(task.Milestone);
            name = task.Name;
            Globals.Log.WriteLogLine(SPAInternal.LogType.Verbose, "Task name: " + this.name);
            try
            {
                // Number fields are assigned straight from the COM property rather than through
                // ParseProjectDouble. The guard still catches #ERROR and stores 0.
                number1 = task.Number1;
            }
            catch (Exception enum1)
            {
                if (enum1.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number1.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number1 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number2 = task.Number2;
            }
            catch (Exception enum2)
            {
                if (enum2.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number2.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number2 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number3 = task.Number3;
            }
            catch (Exception enum3)
            {
                if (enum3.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number3.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number3 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number4 = task.Number4;
            }
            catch (Exception enum4)
            {
                if (enum4.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number4.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number4 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number5 = task.Number5;
            }
            catch (Exception enum5)
            {
                if (enum5.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number5.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number5 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number6 = task.Number6;
            }
            catch (Exception enum6)
            {
                if (enum6.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number6.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number6 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number7 = task.Number7;
            }
            catch (Exception enum7)
            {
                if (enum7.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number7.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number7 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number8 = task.Number8;
            }
            catch (Exception enum8)
            {
                if (enum8.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number8.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number8 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number9 = task.Number9;
            }
            catch (Exception enum9)
            {
                if (enum9.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number9.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number9 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number10 = task.Number10;
            }
            catch (Exception enum10)
            {
                if (enum10.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number10.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number10 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number11 = task.Number11;
            }
            catch (Exception enum11)
            {
                if (enum11.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number11.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number11 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number12 = task.Number12;
            }
            catch (Exception enum12)
            {
                if (enum12.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number12.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number12 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number13 = task.Number13;
            }
            catch (Exception enum13)
            {
                if (enum13.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number13.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number13 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number14 = task.Number14;
            }
            catch (Exception enum14)
            {
                if (enum14.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number14.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number14 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number15 = task.Number15;
            }
            catch (Exception enum15)
            {
                if (enum15.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number15.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number15 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number16 = task.Number16;
            }
            catch (Exception enum16)
            {
                if (enum16.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number16.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number16 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number17 = task.Number17;
            }
            catch (Exception enum17)
            {
                if (enum17.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number17.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number17 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number18 = task.Number18;
            }
            catch (Exception enum18)
            {
                if (enum18.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number18.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number18 = 0d;
                }
                else
                    throw;
            }
            try
            {
                number19 = task.Number19;
            }
            catch (Exception enum19)
            {
                if (enum19.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number19.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number19 = 0d;
                }
                else
                    throw;
            }
            try
            {
                // This is the last number field. The outline level and children come next.
                number20 = task.Number20;
            }
            catch (Exception enum20)
            {
                if (enum20.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field number20.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    number20 = 0d;
                }
                else
                    throw;
            }
            // Read without a guard and stored as given.
            outlineLevel = task.OutlineLevel;
            // With recurseChildren false, only this task's own fields are converted and
            // OutlineChildren is left exactly as it was.
            if (recurseChildren)
            {
                // Children are visited in the order task.OutlineChildren enumerates them, depth
                // first. Each child's constructor converts its own subtree before the next sibling
                // is visited.
                foreach (Microsoft.Office.Interop.MSProject.Task child in task.OutlineChildren)
                {
                    // The filter key is the child's UniqueID as a string. Filter dictionaries must
                    // be keyed that way, not by ID or name.
                    string key = child.UniqueID.ToString();
                    // When IsNullOrEmpty reports the filter as null or empty, every child is kept.
                    // Otherwise a child whose key is missing is skipped along with its whole
                    // subtree. For example, with filter keys {"5"}, a child with UniqueID 3 whose
                    // own child has UniqueID 5 is dropped, and 5 is never reached.
                    if (filteredTasks.IsNullOrEmpty<KeyValuePair<string, string>>() ||
                        filteredTasks.ContainsKey(key))
                    {
                        // The event is raised with this task as sender, before the child is built,
                        // once per kept child. Skipped children raise nothing.
                        if (this.extractionUpdate != null)
                        {
                            // ProjectName is empty when no file name was stored; otherwise it is
                            // the stored file name passed through RemoveInvalidDirectoryChars.
                            string updateName = string.IsNullOrEmpty(this.currentFileName) ?
                                    string.Empty : this.currentFileName.RemoveInvalidDirectoryChars();
                            this.extractionUpdate(this, new SPACommon.Objects.TaskExtractionArgs()
                            {
                                ProjectName = updateName,
                                TaskExtracted = true,
                                StatusText = "Extracting task " + child.Name
                            });
                        }
                        // The child gets the trimmed path instead of this task's universal name,
                        // together with the same handler, filter and version setting, and resolves
                        // its own UniqueQualifier. Add goes through the lazy getter, so it appends
                        // to whatever the list already holds.
                        OutlineChildren.Add(new ProjectTask(child, uniqueQualifier, 
                                            this.extractionUpdate, filteredTasks, isProject2010));
                    }
                }
            }
            // These reads run only after the whole subtree is converted. Progress events for all
            // descendants are therefore raised before this task's remaining fields are filled.
            percentComplete = SPAInternal.ProjectUtils.ParseProjectDouble(task.PercentComplete);
            percentWorkComplete = SPAInternal.ProjectUtils.ParseProjectDouble(task.PercentWorkComplete);
            predecessors = task.Predecessors;
            project = task.Project;
            resourceNames = task.ResourceNames;
            // A new list replaces any earlier one, so repeated Convert calls do not duplicate
            // resources the way they duplicate outline children.
            Resources = new List<IResource>();
            foreach (Microsoft.Office.Interop.MSProject.Resource res in task.Resources)
            {
                // Each assigned resource is wrapped in a ProjectResource, in the order
                // task.Resources enumerates them.
                Resources.Add(new ProjectResource(res));
            }
            resume = SPAInternal.ProjectUtils.ParseProjectDate(task.Resume);
            try
            {
                // Guarded like Finish, with DateTime.MinValue as the substitute.
                start = SPAInternal.ProjectUtils.ParseProjectDate(task.Start);
            }
            catch (Exception es)
            {
                if (es.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field start.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    start = DateTime.MinValue;
                }
                else
                    throw;
            }
            // Stop, Subproject, Successors and Summary are read without guards.
            stop = SPAInternal.ProjectUtils.ParseProjectDate(task.Stop);
            subproject = task.Subproject;
            successors = task.Successors;
            summary = SPAInternal.ProjectUtils.ParseProjectBool(task.Summary);
            try
            {
                // Text fields are copied straight from the COM property. On #ERROR an empty string
                // is stored, the same value Clear uses.
                text1 = task.Text1;
            }
            catch (Exception etext1)
            {
                if (etext1.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text1.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text1 = "";
                }
                else
                    throw;
            }
            try
            {
                text2 = task.Text2;
            }
            catch (Exception etext2)
            {
                if (etext2.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text2.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text2 = "";
                }
                else
                    throw;
            }
            try
            {
                text3 = task.Text3;
            }
            catch (Exception etext3)
            {
                if (etext3.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text3.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text3 = "";
                }
                else
                    throw;
            }
            try
            {
                text4 = task.Text4;
            }
            catch (Exception etext4)
            {
                if (etext4.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text4.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text4 = "";
                }
                else
                    throw;
            }
            try
            {
                text5 = task.Text5;
            }
            catch (Exception etext5)
            {
                if (etext5.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text5.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text5 = "";
                }
                else
                    throw;
            }
            try
            {
                text6 = task.Text6;
            }
            catch (Exception etext6)
            {
                if (etext6.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text6.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text6 = "";
                }
                else
                    throw;
            }
            try
            {
                text7 = task.Text7;
            }
            catch (Exception etext7)
            {
                if (etext7.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text7.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text7 = "";
                }
                else
                    throw;
            }
            try
            {
                text8 = task.Text8;
            }
            catch (Exception etext8)
            {
                if (etext8.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text8.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text8 = "";
                }
                else
                    throw;
            }
            try
            {
                text9 = task.Text9;
            }
            catch (Exception etext9)
            {
                if (etext9.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text9.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text9 = "";
                }
                else
                    throw;
            }
            try
            {
                text10 = task.Text10;
            }
            catch (Exception etext10)
            {
                if (etext10.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text10.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text10 = "";
                }
                else
                    throw;
            }
            try
            {
                text11 = task.Text11;
            }
            catch (Exception etext11)
            {
                if (etext11.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text11.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text11 = "";
                }
                else
                    throw;
            }
            try
            {
                text12 = task.Text12;
            }
            catch (Exception etext12)
            {
                if (etext12.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text12.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text12 = "";
                }
                else
                    throw;
            }
            try
            {
                text13 = task.Text13;
            }
            catch (Exception etext13)
            {
                if (etext13.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text13.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text13 = "";
                }
                else
                    throw;
            }
            try
            {
                text14 = task.Text14;
            }
            catch (Exception etext14)
            {
                if (etext14.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text14.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text14 = "";
                }
                else
                    throw;
            }
            try
            {
                text15 = task.Text15;
            }
            catch (Exception etext15)
            {
                if (etext15.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text15.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text15 = "";
                }
                else
                    throw;
            }
            try
            {
                text16 = task.Text16;
            }
            catch (Exception etext16)
            {
                if (etext16.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text16.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text16 = "";
                }
                else
                    throw;
            }
            try
            {
                text17 = task.Text17;
            }
            catch (Exception etext17)
            {
                if (etext17.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text17.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text17 = "";
                }
                else
                    throw;
            }
            try
            {
                text18 = task.Text18;
            }
            catch (Exception etext18)
            {
                if (etext18.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text18.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text18 = "";
                }
                else
                    throw;
            }
            try
            {
                text19 = task.Text19;
            }
            catch (Exception etext19)
            {
                if (etext19.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text19.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text19 = "";
                }
                else
                    throw;
            }
            try
            {
                text20 = task.Text20;
            }
            catch (Exception etext20)
            {
                if (etext20.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text20.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text20 = "";
                }
                else
                    throw;
            }
            try
            {
                text21 = task.Text21;
            }
            catch (Exception etext21)
            {
                if (etext21.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text21.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text21 = "";
                }
                else
                    throw;
            }
            try
            {
                text22 = task.Text22;
            }
            catch (Exception etext22)
            {
                if (etext22.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text22.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text22 = "";
                }
                else
                    throw;
            }
            try
            {
                text23 = task.Text23;
            }
            catch (Exception etext23)
            {
                if (etext23.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text23.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text23 = "";
                }
                else
                    throw;
            }
            try
            {
                text24 = task.Text24;
            }
            catch (Exception etext24)
            {
                if (etext24.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text24.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text24 = "";
                }
                else
                    throw;
            }
            try
            {
                text25 = task.Text25;
            }
            catch (Exception etext25)
            {
                if (etext25.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text25.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text25 = "";
                }
                else
                    throw;
            }
            try
            {
                text26 = task.Text26;
            }
            catch (Exception etext26)
            {
                if (etext26.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text26.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text26 = "";
                }
                else
                    throw;
            }
            try
            {
                text27 = task.Text27;
            }
            catch (Exception etext27)
            {
                if (etext27.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text27.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text27 = "";
                }
                else
                    throw;
            }
            try
            {
                text28 = task.Text28;
            }
            catch (Exception etext28)
            {
                if (etext28.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text28.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text28 = "";
                }
                else
                    throw;
            }
            try
            {
                text29 = task.Text29;
            }
            catch (Exception etext29)
            {
                if (etext29.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text29.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text29 = "";
                }
                else
                    throw;
            }
            try
            {
                // This is the last guarded read in Convert. Every remaining field is read without
                // a guard.
                text30 = task.Text30;
            }
            catch (Exception etext30)
            {
                if (etext30.Message.Contains("#ERROR"))
                {
                    this.lastMessage += String.Format("Error extracting field text30.  Field contains #ERROR.{0}", Environment.NewLine);
                    this.hadWarning = true;
                    text30 = "";
                }
                else
                    throw;
            }
            // Read through ParseProjectDouble without rounding.
            totalSlack = SPAInternal.ProjectUtils.ParseProjectDouble(task.TotalSlack);

            // Stored in the same string form that Convert uses as the filter key for children.
            uniqueID = task.UniqueID.ToString();
            // Logged at Full level, unlike ID and Name, which are logged at Verbose.
            Globals.Log.WriteLogLine(SPAInternal.LogType.Full, "UID = " + this.uniqueID);
            uniqueIDPredecessors = task.UniqueIDPredecessors;

            uniqueIDSuccessors = task.UniqueIDSuccessors;

            // VAC is parsed and then rounded to four decimals when IsANumber accepts it, or set to
            // 0 otherwise. For example, 12.345678 becomes "12.3457" and a non-number becomes "0".
            double tempVAC = SPAInternal.ProjectUtils.ParseProjectDouble(task.VAC);
            if (SPAInternal.ExtensionMethods.IsANumber(tempVAC))
            {
                tempVAC = Math.Round(tempVAC, 4);
            }
            else
            {
                tempVAC = 0.0;
            }
            // ToString uses the current culture, so the decimal separator in the stored text
            // follows the thread's culture.
            vac = tempVAC.ToString();
            wbs = task.WBS;
            wbsPredecessors = task.WBSPredecessors;
            wbsSuccessors = task.WBSSuccessors;
            work = SPAInternal.ProjectUtils.ParseProjectDouble(task.Work);
            // Reached only when no exception escaped. The value true carries no other information.
            return true;
        }

        /// <summary>
        /// This is the base-class entry point, and both converting constructors land here. It fixes
        /// level at 1 and, through the four-argument overload, turns on recursion into children.
        /// </summary>
        public override bool Convert(object o, string uniqueQualifier, Dictionary<string, string> filteredTasks)
        {
            return Convert(o, uniqueQualifier, 1, filteredTasks);
        }

        /// <summary>
        /// Write-only. It replaces the handler for future Convert calls on this instance, while
        /// children already built keep the handler they were given.
        /// </summary>
        public override EventHandler<SPACommon.Objects.TaskExtractionArgs> ExtractionUpdate
        {
            set { extractionUpdate = value; }
        }

        /// <summary>
        /// Resets the converted values to zero, false, empty strings and DateTime.MinValue, and
        /// empties the existing OutlineChildren list in place. It leaves these untouched: the
        /// Project 2010 texts and dates other than Active, Manual and DurationText; Warning,
        /// Calendar, ConstraintType2, ConstraintDate, ConstraintDate2, Deadline and StatusDate;
        /// Resources, TaskProvider and UniqueQualifier; the three case durations; LastMessage; and
        /// the warning flag.
        /// </summary>
        private void Clear()
        {
            // Matches the field initialiser and the GetField fallback in Convert, so a cleared
            // task reads as active and not manual.
            active = true;
            manual=false;
            durationText="";
        
            acwp=0;
            actualDuration=0;
            actualFinish=DateTime.MinValue;
            actualOvertimeCost=0;
            actualOvertimeWork=0;
            actualStart=DateTime.MinValue;
            actualWork=0;
            baselineCost=0;
            baselineDuration=0;
            baselineDurationEstimated=false;
            baselineFinish=DateTime.MinValue;
            baselineStart=DateTime.MinValue;
            baselineWork=0;
            bcwp=0;
            bcws=0;
            // Only the first constraint slot is reset here.
            constraintType = ConstraintType.AsSoonAsPossible;
            cost=0;
            cost1=0;
            cost2=0;
            cost3=0;
            cost4=0;
            cost5=0;
            cost6=0;
            cost7=0;
            cost8=0;
            cost9=0;
            cost10=0;
            costVariance=0;
            created=DateTime.MinValue;
            critical=false;
            // The custom dates go back to DateTime.MinValue, the same value Convert stores for a
            // date that held #ERROR.
            date1=DateTime.MinValue;
            date2=DateTime.MinValue;
            date3=DateTime.MinValue;
            date4=DateTime.MinValue;
            date5=DateTime.MinValue;
            date6=DateTime.MinValue;
            date7=DateTime.MinValue;
            date8=DateTime.MinValue;
            date9=DateTime.MinValue;
            date10=DateTime.MinValue;
            duration=0;
            duration1=0;
            duration2=0;
            duration3=0;
            duration4=0;
            duration5=0;
            duration6=0;
            duration7=0;
            duration8=0;
            duration9=0;
            duration10=0;
            durationEstimated1=false;
            durationEstimated2=false;
            durationEstimated3=false;
            durationEstimated4=false;
            durationEstimated5=false;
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
            // ID becomes an empty string rather than null, as do Name, Notes and the other text
            // values below.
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
            // Matches the outlineLevel initialiser.
            outlineLevel = 0;
            // Empties the list object in place rather than replacing it, going through the getter
            // so the list is created if none existed yet. A Copy taken earlier shares this list,
            // so it loses its children too.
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
            project = "";
            recurring = false;
            regularWork = 0;
            remainingCost = 0;
            remainingDuration = 0;
            remainingOvertimeCost = 0;
            remainingOvertimeWork = 0;
            remainingWork = 0;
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
            // UniqueID and both UniqueID link texts become empty strings.
            uniqueID = "";
            uniqueIDPredecessors = "";
            uniqueIDSuccessors = "";
            updateNeeded = false;
            // VAC goes back to an empty string, not "0". A cleared task can therefore be told
            // apart from one whose VAC was not a number during Convert.
            vac = "";
            wbs = "";
            wbsPredecessors = "";
            wbsSuccessors = "";
            work = 0;
            // WorkVariance is reset here even though Convert does not assign it, so after Clear it
            // is zero until a caller sets it.
            workVariance = 0;
        }
    }
}
