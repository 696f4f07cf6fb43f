/*
 * Gives every IBelrovelTask member a default implementation, so a task can be built by setting
 * values one by one. Each value is an automatic property with no checks and no links to other
 * properties, so setting Start leaves StartText, Duration and the rest untouched. The status
 * members report no error, no warning and an empty message, Convert reports failure, Initialize
 * and the ExtractionUpdate setter do nothing, and Copy clones the object field by field. A fresh
 * instance holds the CLR defaults: null strings, zero numbers, false flags and DateTime.MinValue
 * dates.
 */
using System;
using System.Collections.Generic;
using SPACommon.Objects;

namespace SPACommon
{
    /// <summary>
    /// Holds every task value as a plain property, so a provider's task class overrides only what
    /// it reads from its source. OutlineChildren and Resources start as empty lists.
    /// </summary>
    public abstract class BelrovelTaskBase : IBelrovelTask
    {
        /// <summary>
        /// A task built on this base reports false here unless a derived class overrides the
        /// getter; there is no setter to record an error.
        /// </summary>
        public virtual bool HadError
        {
            get { return false; }
        }

        /// <summary>
        /// Read-only and separate from the settable Warning property below, so setting Warning to
        /// true does not change this value.
        /// </summary>
        public virtual bool HadWarning
        {
            get { return false; }
        }

        /// <summary>
        /// Returns an empty string rather than null, even though the string properties below start
        /// as null.
        /// </summary>
        public virtual string LastMessage
        {
            get { return ""; }
        }

        /// <summary>
        /// A fresh task reads Active as false, so a provider that fills tasks by hand must set it
        /// explicitly.
        /// </summary>
        public virtual bool Active { get; set; }
        /// <summary>
        /// Text forms are stored apart from the typed values: setting Duration to 480 leaves
        /// DurationText null until it is set too.
        /// </summary>
        public virtual string DurationText { get; set; }
        public virtual bool Manual { get; set; }
        public virtual string BaselineDurationText { get; set; }
        public virtual string BaselineFinishText { get; set; }
        public virtual string BaselineStartText { get; set; }
        public virtual string FinishText { get; set; }
        public virtual string StartText { get; set; }
        /// <summary>
        /// ScheduledDuration is a string, unlike ScheduledStart and ScheduledFinish, so it carries
        /// no minutes value and starts as null.
        /// </summary>
        public virtual string ScheduledDuration { get; set; }
        public virtual DateTime ScheduledStart { get; set; }
        public virtual DateTime ScheduledFinish { get; set; }
        public virtual bool Warning { get; set; }
        public virtual double ACWP { get; set; }
        /// <summary>
        /// Durations, work and overtime values are in minutes by the interface's rule, so a source
        /// that gives 1.5 hours of actual work is stored as 90.
        /// </summary>
        public virtual double ActualDuration { get; set; }
        public virtual DateTime ActualFinish { get; set; }
        public virtual double ActualOvertimeCost { get; set; }
        public virtual double ActualOvertimeWork { get; set; }
        public virtual DateTime ActualStart { get; set; }
        public virtual double ActualWork { get; set; }
        public virtual double BaselineCost { get; set; }
        public virtual double BaselineDuration { get; set; }
        public virtual bool BaselineDurationEstimated { get; set; }
        public virtual DateTime BaselineFinish { get; set; }
        public virtual DateTime BaselineStart { get; set; }
        public virtual double BaselineWork { get; set; }
        public virtual double BCWP { get; set; }
        public virtual double BCWS { get; set; }
        public virtual string Calendar { get; set; }
        /// <summary>
        /// Defaults to AsSoonAsPossible, the enum's zero value, not None (-1). A task that should
        /// carry no constraint must be set to ConstraintType.None explicitly.
        /// </summary>
        public virtual ConstraintType ConstraintType { get; set; }
        public virtual ConstraintType ConstraintType2 { get; set; }
        /// <summary>
        /// Constraint dates start as DateTime.MinValue, the no-date value, so setting a constraint
        /// type without its date leaves it paired with no date.
        /// </summary>
        public virtual DateTime ConstraintDate { get; set; }
        public virtual DateTime ConstraintDate2 { get; set; }
        public virtual double Cost { get; set; }
        /// <summary>
        /// The numbered cost slots, like the numbered date, duration, flag, number, outline code,
        /// start, finish and text slots below, are independent values with no meaning imposed here;
        /// each starts at its type's default.
        /// </summary>
        public virtual double Cost1 { get; set; }
        public virtual double Cost2 { get; set; }
        public virtual double Cost3 { get; set; }
        public virtual double Cost4 { get; set; }
        public virtual double Cost5 { get; set; }
        public virtual double Cost6 { get; set; }
        public virtual double Cost7 { get; set; }
        public virtual double Cost8 { get; set; }
        public virtual double Cost9 { get; set; }
        public virtual double Cost10 { get; set; }
        public virtual double CostVariance { get; set; }
        public virtual DateTime Created { get; set; }
        public virtual bool Critical { get; set; }
        public virtual DateTime Date1 { get; set; }
        public virtual DateTime Date2 { get; set; }
        public virtual DateTime Date3 { get; set; }
        public virtual DateTime Date4 { get; set; }
        public virtual DateTime Date5 { get; set; }
        public virtual DateTime Date6 { get; set; }
        public virtual DateTime Date7 { get; set; }
        public virtual DateTime Date8 { get; set; }
        public virtual DateTime Date9 { get; set; }
        public virtual DateTime Date10 { get; set; }
        /// <summary>
        /// Deadline is a string rather than a DateTime, so the MinValue no-date rule does not apply
        /// to it; a fresh task holds null.
        /// </summary>
        public virtual string Deadline { get; set; }
        public virtual double Duration { get; set; }
        public virtual double Duration1 { get; set; }
        public virtual double Duration2 { get; set; }
        public virtual double Duration3 { get; set; }
        public virtual double Duration4 { get; set; }
        public virtual double Duration5 { get; set; }
        public virtual double Duration6 { get; set; }
        public virtual double Duration7 { get; set; }
        public virtual double Duration8 { get; set; }
        public virtual double Duration9 { get; set; }
        public virtual double Duration10 { get; set; }
        /// <summary>
        /// Each DurationEstimatedN flag is a separate bool; nothing here ties it to a duration
        /// value.
        /// </summary>
        public virtual bool DurationEstimated1 { get; set; }
        public virtual bool DurationEstimated2 { get; set; }
        public virtual bool DurationEstimated3 { get; set; }
        public virtual bool DurationEstimated4 { get; set; }
        public virtual bool DurationEstimated5 { get; set; }
        public virtual bool DurationEstimated6 { get; set; }
        public virtual bool DurationEstimated7 { get; set; }
        public virtual bool DurationEstimated8 { get; set; }
        public virtual bool DurationEstimated9 { get; set; }
        public virtual bool DurationEstimated10 { get; set; }
        public virtual double DurationVariance { get; set; }
        public virtual DateTime EarlyFinish { get; set; }
        public virtual DateTime EarlyStart { get; set; }
        public virtual bool EffortDriven { get; set; }
        public virtual bool Estimated { get; set; }
        public virtual bool ExternalTask { get; set; }
        public virtual DateTime Finish { get; set; }
        public virtual DateTime Finish1 { get; set; }
        public virtual DateTime Finish2 { get; set; }
        public virtual DateTime Finish3 { get; set; }
        public virtual DateTime Finish4 { get; set; }
        public virtual DateTime Finish5 { get; set; }
        public virtual DateTime Finish6 { get; set; }
        public virtual DateTime Finish7 { get; set; }
        public virtual DateTime Finish8 { get; set; }
        public virtual DateTime Finish9 { get; set; }
        public virtual DateTime Finish10 { get; set; }
        public virtual double FinishSlack { get; set; }
        public virtual double FinishVariance { get; set; }
        public virtual double FixedCost { get; set; }
        /// <summary>
        /// A plain int with no range check; a fresh task holds 0.
        /// </summary>
        public virtual int FixedCostAccrual { get; set; }
        public virtual bool Flag1 { get; set; }
        public virtual bool Flag2 { get; set; }
        public virtual bool Flag3 { get; set; }
        public virtual bool Flag4 { get; set; }
        public virtual bool Flag5 { get; set; }
        public virtual bool Flag6 { get; set; }
        public virtual bool Flag7 { get; set; }
        public virtual bool Flag8 { get; set; }
        public virtual bool Flag9 { get; set; }
        public virtual bool Flag10 { get; set; }
        public virtual bool Flag11 { get; set; }
        public virtual bool Flag12 { get; set; }
        public virtual bool Flag13 { get; set; }
        public virtual bool Flag14 { get; set; }
        public virtual bool Flag15 { get; set; }
        public virtual bool Flag16 { get; set; }
        public virtual bool Flag17 { get; set; }
        public virtual bool Flag18 { get; set; }
        public virtual bool Flag19 { get; set; }
        public virtual bool Flag20 { get; set; }
        public virtual double FreeSlack { get; set; }
        /// <summary>
        /// ID and UniqueID are strings that start as null; nothing here generates them or checks
        /// them for duplicates.
        /// </summary>
        public virtual string ID { get; set; }
        public virtual DateTime LateFinish { get; set; }
        public virtual DateTime LateStart { get; set; }
        public virtual bool LevelIndividualAssignments { get; set; }
        public virtual bool LevelingCanSplit { get; set; }
        public virtual double LevelingDelay { get; set; }
        public virtual bool LinkedFields { get; set; }
        public virtual bool Marked { get; set; }
        public virtual bool Milestone { get; set; }
        public virtual string Name { get; set; }
        public virtual string Notes { get; set; }
        public virtual double Number1 { get; set; }
        public virtual double Number2 { get; set; }
        public virtual double Number3 { get; set; }
        public virtual double Number4 { get; set; }
        public virtual double Number5 { get; set; }
        public virtual double Number6 { get; set; }
        public virtual double Number7 { get; set; }
        public virtual double Number8 { get; set; }
        public virtual double Number9 { get; set; }
        public virtual double Number10 { get; set; }
        public virtual double Number11 { get; set; }
        public virtual double Number12 { get; set; }
        public virtual double Number13 { get; set; }
        public virtual double Number14 { get; set; }
        public virtual double Number15 { get; set; }
        public virtual double Number16 { get; set; }
        public virtual double Number17 { get; set; }
        public virtual double Number18 { get; set; }
        public virtual double Number19 { get; set; }
        public virtual double Number20 { get; set; }
        /// <summary>
        /// Set independently of OutlineChildren: adding a child changes neither task's level.
        /// </summary>
        public virtual int OutlineLevel { get; set; }
        /// <summary>
        /// The initializer runs for each instance created with new, so two such tasks never share a
        /// list. Replacing the list with null makes later Add calls throw NullReferenceException.
        /// </summary>
        public virtual List<IBelrovelTask> OutlineChildren { get; set; } = new List<IBelrovelTask>();
        public virtual string OutlineCode1 { get; set; }
        public virtual string OutlineCode2 { get; set; }
        public virtual string OutlineCode3 { get; set; }
        public virtual string OutlineCode4 { get; set; }
        public virtual string OutlineCode5 { get; set; }
        public virtual string OutlineCode6 { get; set; }
        public virtual string OutlineCode7 { get; set; }
        public virtual string OutlineCode8 { get; set; }
        public virtual string OutlineCode9 { get; set; }
        public virtual string OutlineCode10 { get; set; }
        public virtual string OutlineNumber { get; set; }
        public virtual bool Overallocated { get; set; }
        public virtual double OvertimeCost { get; set; }
        public virtual double OvertimeWork { get; set; }
        public virtual double PercentComplete { get; set; }
        public virtual double PercentWorkComplete { get; set; }
        /// <summary>
        /// Predecessors, Successors and their UniqueID and WBS forms are plain strings, with no
        /// parsing or cross-checks here.
        /// </summary>
        public virtual string Predecessors { get; set; }
        public virtual DateTime PreleveledFinish { get; set; }
        public virtual DateTime PreleveledStart { get; set; }
        public virtual int Priority { get; set; }
        public virtual string Project { get; set; }
        public virtual bool Recurring { get; set; }
        public virtual double RegularWork { get; set; }
        public virtual double RemainingCost { get; set; }
        public virtual double RemainingDuration { get; set; }
        public virtual double RemainingOvertimeCost { get; set; }
        public virtual double RemainingOvertimeWork { get; set; }
        public virtual double RemainingWork { get; set; }
        public virtual string ResourceInitials { get; set; }
        /// <summary>
        /// ResourceNames and ResourceInitials are kept apart from the Resources list, so adding a
        /// resource updates neither of them.
        /// </summary>
        public virtual string ResourceNames { get; set; }
        /// <summary>
        /// Follows the same per-instance rule as OutlineChildren; a DummyResource can be added here
        /// when the source holds no resource details.
        /// </summary>
        public virtual List<IResource> Resources { get; set; } = new List<IResource>();
        public virtual bool ResponsePending { get; set; }
        public virtual DateTime Resume { get; set; }
        public virtual bool Rollup { get; set; }
        public virtual DateTime Start { get; set; }
        public virtual DateTime Start1 { get; set; }
        public virtual DateTime Start2 { get; set; }
        public virtual DateTime Start3 { get; set; }
        public virtual DateTime Start4 { get; set; }
        public virtual DateTime Start5 { get; set; }
        public virtual DateTime Start6 { get; set; }
        public virtual DateTime Start7 { get; set; }
        public virtual DateTime Start8 { get; set; }
        public virtual DateTime Start9 { get; set; }
        public virtual DateTime Start10 { get; set; }
        public virtual double StartSlack { get; set; }
        public virtual double StartVariance { get; set; }
        public virtual DateTime StatusDate { get; set; }
        public virtual DateTime Stop { get; set; }
        public virtual string Subproject { get; set; }
        public virtual string Successors { get; set; }
        public virtual bool Summary { get; set; }
        /// <summary>
        /// The base never assigns TaskProvider, so it stays null until a provider sets it.
        /// </summary>
        public virtual string TaskProvider { get; set; }
        public virtual string Text1 { get; set; }
        public virtual string Text2 { get; set; }
        public virtual string Text3 { get; set; }
        public virtual string Text4 { get; set; }
        public virtual string Text5 { get; set; }
        public virtual string Text6 { get; set; }
        public virtual string Text7 { get; set; }
        public virtual string Text8 { get; set; }
        public virtual string Text9 { get; set; }
        public virtual string Text10 { get; set; }
        public virtual string Text11 { get; set; }
        public virtual string Text12 { get; set; }
        public virtual string Text13 { get; set; }
        public virtual string Text14 { get; set; }
        public virtual string Text15 { get; set; }
        public virtual string Text16 { get; set; }
        public virtual string Text17 { get; set; }
        public virtual string Text18 { get; set; }
        public virtual string Text19 { get; set; }
        public virtual string Text20 { get; set; }
        public virtual string Text21 { get; set; }
        public virtual string Text22 { get; set; }
        public virtual string Text23 { get; set; }
        public virtual string Text24 { get; set; }
        public virtual string Text25 { get; set; }
        public virtual string Text26 { get; set; }
        public virtual string Text27 { get; set; }
        public virtual string Text28 { get; set; }
        public virtual string Text29 { get; set; }
        public virtual string Text30 { get; set; }
        public virtual double TotalSlack { get; set; }
        /// <summary>
        /// Not filled from Convert's uniqueQualifier argument here, since the base Convert does
        /// nothing; it stays null until set.
        /// </summary>
        public virtual string UniqueQualifier { get; set; }
        public virtual string UniqueID { get; set; }
        public virtual string UniqueIDPredecessors { get; set; }
        public virtual string UniqueIDSuccessors { get; set; }
        public virtual bool UpdateNeeded { get; set; }
        public virtual string VAC { get; set; }
        public virtual string WBS { get; set; }
        public virtual string WBSPredecessors { get; set; }
        public virtual string WBSSuccessors { get; set; }
        public virtual double Work { get; set; }
        public virtual double WorkVariance { get; set; }
        /// <summary>
        /// The best, worst and most likely case durations are independent doubles in minutes, and
        /// nothing enforces any ordering among them.
        /// </summary>
        public virtual double BestCaseDuration { get; set; }
        public virtual double WorstCaseDuration { get; set; }
        public virtual double MostLikelyCaseDuration { get; set; }

        public virtual EventHandler<TaskExtractionArgs> ExtractionUpdate
        {
            // The handler is discarded and there is no getter, so a caller cannot read it back and
            // the base never raises extraction updates.
            set { }
        }

        /// <summary>
        /// Leaves every value as it is, so calling it on a base task does not clear properties set
        /// earlier.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// A task with no source object of its own has nothing to convert.
        /// </summary>
        public virtual bool Convert(object o, string uniqueQualifier, Dictionary<string, string> filteredTasks)
        {
            // Returns false for any argument, null included, without touching the task's values.
            return false;
        }

        /// <summary>
        /// A shallow copy: the outline children and resources lists are shared with the original.
        /// </summary>
        public virtual IBelrovelTask Copy()
        {
            // MemberwiseClone keeps the runtime type, so a derived task copies as the same derived
            // type. Value fields are independent afterward: setting copy.Start leaves the
            // original's Start unchanged. copy.Resources.Add(r), however, also shows in
            // original.Resources unless copy.Resources is first replaced with a new list. The as
            // cast cannot yield null, because the clone has this object's type.
            return this.MemberwiseClone() as IBelrovelTask;
        }
    }
}
