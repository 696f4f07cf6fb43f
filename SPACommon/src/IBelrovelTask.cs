/*
 * Declares the common shape of a schedule task, so code that reads tasks works the same way
 * whatever source filled them. A provider's task is reset with Initialize, filled from the
 * provider's own object by Convert, and duplicated with Copy, while progress handlers are handed
 * in through the write-only ExtractionUpdate. Many values exist twice, once typed and once as
 * text, and nothing in the contract keeps the two in step. Tasks form a tree through
 * OutlineChildren, and each task carries its resources in Resources.
 */
using System;
using System.Collections.Generic;
using SPACommon.Objects;

namespace SPACommon
{
    /// <summary>
    /// One task of a schedule as every task provider hands it to the tools. Durations, slack, work
    /// and variances are in minutes; a date of DateTime.MinValue stands for no date.
    /// </summary>
    public interface IBelrovelTask
    {
        /// <summary>
        /// HadError, HadWarning and LastMessage have no setters, so only the implementing class
        /// sets them; the base class reports false, false and an empty string.
        /// </summary>
        bool HadError { get; }
        bool HadWarning { get; }
        string LastMessage { get; }
        bool Active { get; set; }
        /// <summary>
        /// Text forms such as DurationText and StartText sit beside typed values such as Duration
        /// and Start, and implementers set each one separately.
        /// </summary>
        string DurationText { get; set; }
        bool Manual { get; set; }
        string BaselineDurationText { get; set; }
        string BaselineFinishText { get; set; }
        string BaselineStartText { get; set; }
        string FinishText { get; set; }
        string StartText { get; set; }
        /// <summary>
        /// ScheduledDuration is a string, so unlike Duration it holds no number of minutes that
        /// callers can compute with.
        /// </summary>
        string ScheduledDuration { get; set; }
        DateTime ScheduledStart { get; set; }
        DateTime ScheduledFinish { get; set; }
        bool Warning { get; set; }
        double ACWP { get; set; }
        /// <summary>
        /// By the minutes rule, one day from a source that works 8-hour days arrives as 480, and
        /// half an hour arrives as 30.
        /// </summary>
        double ActualDuration { get; set; }
        DateTime ActualFinish { get; set; }
        double ActualOvertimeCost { get; set; }
        double ActualOvertimeWork { get; set; }
        DateTime ActualStart { get; set; }
        double ActualWork { get; set; }
        double BaselineCost { get; set; }
        double BaselineDuration { get; set; }
        bool BaselineDurationEstimated { get; set; }
        DateTime BaselineFinish { get; set; }
        DateTime BaselineStart { get; set; }
        double BaselineWork { get; set; }
        double BCWP { get; set; }
        double BCWS { get; set; }
        string Calendar { get; set; }
        /// <summary>
        /// Both constraint properties use ConstraintType, whose alias names share values. A task
        /// set to SNET equals StartNoEarlierThan (4), and since several names share that value,
        /// ToString may return either spelling, so compare values rather than names.
        /// </summary>
        ConstraintType ConstraintType { get; set; }
        ConstraintType ConstraintType2 { get; set; }
        DateTime ConstraintDate { get; set; }
        DateTime ConstraintDate2 { get; set; }
        double Cost { get; set; }
        /// <summary>
        /// The numbered slots (Cost1–10, Date1–10, Duration1–10, DurationEstimated1–10, Flag1–20,
        /// Number1–20, OutlineCode1–10, Start1–10, Finish1–10, Text1–30) carry no fixed meaning in
        /// this contract; each is stored as given.
        /// </summary>
        double Cost1 { get; set; }
        double Cost2 { get; set; }
        double Cost3 { get; set; }
        double Cost4 { get; set; }
        double Cost5 { get; set; }
        double Cost6 { get; set; }
        double Cost7 { get; set; }
        double Cost8 { get; set; }
        double Cost9 { get; set; }
        double Cost10 { get; set; }
        double CostVariance { get; set; }
        DateTime Created { get; set; }
        bool Critical { get; set; }
        DateTime Date1 { get; set; }
        DateTime Date2 { get; set; }
        DateTime Date3 { get; set; }
        DateTime Date4 { get; set; }
        DateTime Date5 { get; set; }
        DateTime Date6 { get; set; }
        DateTime Date7 { get; set; }
        DateTime Date8 { get; set; }
        DateTime Date9 { get; set; }
        DateTime Date10 { get; set; }
        /// <summary>
        /// Deadline is a string, so an absent deadline is not marked by DateTime.MinValue the way
        /// the DateTime properties are.
        /// </summary>
        string Deadline { get; set; }
        double Duration { get; set; }
        double Duration1 { get; set; }
        double Duration2 { get; set; }
        double Duration3 { get; set; }
        double Duration4 { get; set; }
        double Duration5 { get; set; }
        double Duration6 { get; set; }
        double Duration7 { get; set; }
        double Duration8 { get; set; }
        double Duration9 { get; set; }
        double Duration10 { get; set; }
        bool DurationEstimated1 { get; set; }
        bool DurationEstimated2 { get; set; }
        bool DurationEstimated3 { get; set; }
        bool DurationEstimated4 { get; set; }
        bool DurationEstimated5 { get; set; }
        bool DurationEstimated6 { get; set; }
        bool DurationEstimated7 { get; set; }
        bool DurationEstimated8 { get; set; }
        bool DurationEstimated9 { get; set; }
        bool DurationEstimated10 { get; set; }
        double DurationVariance { get; set; }
        DateTime EarlyFinish { get; set; }
        DateTime EarlyStart { get; set; }
        bool EffortDriven { get; set; }
        bool Estimated { get; set; }
        bool ExternalTask { get; set; }
        DateTime Finish { get; set; }
        DateTime Finish1 { get; set; }
        DateTime Finish2 { get; set; }
        DateTime Finish3 { get; set; }
        DateTime Finish4 { get; set; }
        DateTime Finish5 { get; set; }
        DateTime Finish6 { get; set; }
        DateTime Finish7 { get; set; }
        DateTime Finish8 { get; set; }
        DateTime Finish9 { get; set; }
        DateTime Finish10 { get; set; }
        double FinishSlack { get; set; }
        double FinishVariance { get; set; }
        double FixedCost { get; set; }
        /// <summary>
        /// Declared as an int, so the contract admits any integer value.
        /// </summary>
        int FixedCostAccrual { get; set; }
        bool Flag1 { get; set; }
        bool Flag2 { get; set; }
        bool Flag3 { get; set; }
        bool Flag4 { get; set; }
        bool Flag5 { get; set; }
        bool Flag6 { get; set; }
        bool Flag7 { get; set; }
        bool Flag8 { get; set; }
        bool Flag9 { get; set; }
        bool Flag10 { get; set; }
        bool Flag11 { get; set; }
        bool Flag12 { get; set; }
        bool Flag13 { get; set; }
        bool Flag14 { get; set; }
        bool Flag15 { get; set; }
        bool Flag16 { get; set; }
        bool Flag17 { get; set; }
        bool Flag18 { get; set; }
        bool Flag19 { get; set; }
        bool Flag20 { get; set; }
        double FreeSlack { get; set; }
        /// <summary>
        /// ID and UniqueID are strings, so comparing tasks by them is a string comparison: "10" and
        /// "010" differ.
        /// </summary>
        string ID { get; set; }
        DateTime LateFinish { get; set; }
        DateTime LateStart { get; set; }
        bool LevelIndividualAssignments { get; set; }
        bool LevelingCanSplit { get; set; }
        double LevelingDelay { get; set; }
        bool LinkedFields { get; set; }
        bool Marked { get; set; }
        bool Milestone { get; set; }
        string Name { get; set; }
        string Notes { get; set; }
        double Number1 { get; set; }
        double Number2 { get; set; }
        double Number3 { get; set; }
        double Number4 { get; set; }
        double Number5 { get; set; }
        double Number6 { get; set; }
        double Number7 { get; set; }
        double Number8 { get; set; }
        double Number9 { get; set; }
        double Number10 { get; set; }
        double Number11 { get; set; }
        double Number12 { get; set; }
        double Number13 { get; set; }
        double Number14 { get; set; }
        double Number15 { get; set; }
        double Number16 { get; set; }
        double Number17 { get; set; }
        double Number18 { get; set; }
        double Number19 { get; set; }
        double Number20 { get; set; }
        /// <summary>
        /// An int kept apart from OutlineChildren, so placing a task among another's children does
        /// not change its level.
        /// </summary>
        int OutlineLevel { get; set; }
        /// <summary>
        /// Settable and able to hold any IBelrovelTask, so a recursive walk of the tree descends
        /// into each child's own list.
        /// </summary>
        List<IBelrovelTask> OutlineChildren { get; set; }
        string OutlineCode1 { get; set; }
        string OutlineCode2 { get; set; }
        string OutlineCode3 { get; set; }
        string OutlineCode4 { get; set; }
        string OutlineCode5 { get; set; }
        string OutlineCode6 { get; set; }
        string OutlineCode7 { get; set; }
        string OutlineCode8 { get; set; }
        string OutlineCode9 { get; set; }
        string OutlineCode10 { get; set; }
        string OutlineNumber { get; set; }
        bool Overallocated { get; set; }
        double OvertimeCost { get; set; }
        double OvertimeWork { get; set; }
        double PercentComplete { get; set; }
        double PercentWorkComplete { get; set; }
        /// <summary>
        /// Dependencies are given as strings in plain, UniqueID and WBS forms, and the contract
        /// neither parses nor cross-checks them.
        /// </summary>
        string Predecessors { get; set; }
        DateTime PreleveledFinish { get; set; }
        DateTime PreleveledStart { get; set; }
        int Priority { get; set; }
        string Project { get; set; }
        bool Recurring { get; set; }
        double RegularWork { get; set; }
        double RemainingCost { get; set; }
        double RemainingDuration { get; set; }
        double RemainingOvertimeCost { get; set; }
        double RemainingOvertimeWork { get; set; }
        double RemainingWork { get; set; }
        string ResourceInitials { get; set; }
        string ResourceNames { get; set; }
        /// <summary>
        /// A mutable list; with a shallow Copy, a copy can share it with the original.
        /// </summary>
        List<IResource> Resources { get; set; }
        bool ResponsePending { get; set; }
        DateTime Resume { get; set; }
        bool Rollup { get; set; }
        DateTime Start { get; set; }
        DateTime Start1 { get; set; }
        DateTime Start2 { get; set; }
        DateTime Start3 { get; set; }
        DateTime Start4 { get; set; }
        DateTime Start5 { get; set; }
        DateTime Start6 { get; set; }
        DateTime Start7 { get; set; }
        DateTime Start8 { get; set; }
        DateTime Start9 { get; set; }
        DateTime Start10 { get; set; }
        double StartSlack { get; set; }
        double StartVariance { get; set; }
        DateTime StatusDate { get; set; }
        DateTime Stop { get; set; }
        string Subproject { get; set; }
        string Successors { get; set; }
        bool Summary { get; set; }
        string TaskProvider { get; set; }
        string Text1 { get; set; }
        string Text2 { get; set; }
        string Text3 { get; set; }
        string Text4 { get; set; }
        string Text5 { get; set; }
        string Text6 { get; set; }
        string Text7 { get; set; }
        string Text8 { get; set; }
        string Text9 { get; set; }
        string Text10 { get; set; }
        string Text11 { get; set; }
        string Text12 { get; set; }
        string Text13 { get; set; }
        string Text14 { get; set; }
        string Text15 { get; set; }
        string Text16 { get; set; }
        string Text17 { get; set; }
        string Text18 { get; set; }
        string Text19 { get; set; }
        string Text20 { get; set; }
        string Text21 { get; set; }
        string Text22 { get; set; }
        string Text23 { get; set; }
        string Text24 { get; set; }
        string Text25 { get; set; }
        string Text26 { get; set; }
        string Text27 { get; set; }
        string Text28 { get; set; }
        string Text29 { get; set; }
        string Text30 { get; set; }
        double TotalSlack { get; set; }
        /// <summary>
        /// A settable string; Convert also receives a uniqueQualifier argument, and whether Convert
        /// stores it is up to the implementer.
        /// </summary>
        string UniqueQualifier { get; set; }
        string UniqueID { get; set; }
        string UniqueIDPredecessors { get; set; }
        string UniqueIDSuccessors { get; set; }
        bool UpdateNeeded { get; set; }
        string VAC { get; set; }
        string WBS { get; set; }
        string WBSPredecessors { get; set; }
        string WBSSuccessors { get; set; }
        double Work { get; set; }
        double WorkVariance { get; set; }
        double BestCaseDuration { get; set; }
        double WorstCaseDuration { get; set; }
        double MostLikelyCaseDuration { get; set; }
        /// <summary>
        /// Write-only: implementers receive a handler for TaskExtractionArgs, but callers cannot
        /// read it back or check whether one is set.
        /// </summary>
        EventHandler<TaskExtractionArgs> ExtractionUpdate { set; }

        /// <summary>
        /// Resets the task before it is filled again.
        /// </summary>
        void Initialize();

        /// <summary>
        /// Fills the task from the provider's own task object; false when it could not be read.
        /// </summary>
        bool Convert(object o, string uniqueQualifier, Dictionary<string, string> filteredTasks);

        /// <summary>
        /// Returns a new task object. The contract does not say whether lists are shared, and the
        /// base class shares OutlineChildren and Resources, so callers that change a copy's lists
        /// should replace them first.
        /// </summary>
        IBelrovelTask Copy();
    }
}
