/*
 * Builds one schedule task from an activity record in the source database and fills the
 * BelrovelTaskBase property set that the rest of the program reads. The row constructor stores the
 * project, calendar, user-defined-field, earned-value and resource lookups, then runs Convert on
 * the row, so those lookups must be in place before Convert reads them. Convert takes dates,
 * baseline values, slack and variances from the record, the optional baseline row and the lookups,
 * and ends by turning durations into minutes. Initialize resets the data fields through Clear, and
 * Copy returns a shallow copy that shares every list with its source.
 */
namespace ProjectTaskDriver
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;

    using SPAInternal;

    using SPACommon;

    /// <summary>
    /// Keeps each task value in its own field, and the properties are plain accessors over those
    /// fields. All derivation happens inside Convert, so a value changed later through a setter
    /// does not update any value derived from it. After Convert, durations, slack and variances are
    /// in minutes, and the code treats DateTime.MinValue as "no date" wherever it tests a date.
    /// </summary>
    public class PrimaveraTask : BelrovelTaskBase
    {
        #region Private Variables
        /// <summary>
        /// Raised once for each converted task that passes the filter, before most other fields are
        /// read. The row constructor sets it, and so can the write-only ExtractionUpdate property.
        /// When it is null, no progress is reported.
        /// </summary>
        private EventHandler<SPACommon.Objects.TaskExtractionArgs> extractionUpdate;
        /// <summary>
        /// The task-id filter as handed to the row constructor. Convert filters by its own
        /// parameter, and the constructor passes it this same dictionary.
        /// </summary>
        private Dictionary<string, string> filteredTasks;
        /// <summary>
        /// Supplies ProjectId and ProjectName for UniqueID, Project and the progress text, and
        /// CriticalHourDuration and DayDuration for the critical test and the day-to-minute
        /// scaling. It must be set before Convert runs, or Convert stops in its catch block.
        /// </summary>
        private PrimaveraProject primaveraProject;
        /// <summary>
        /// Searched by the row's clndr_id. Only when the whole list is null does Convert build a
        /// default calendar instead.
        /// </summary>
        private List<PrimaveraCalendar> calendars;
        /// <summary>
        /// Earned-value figures keyed by the integer task_id. A task with no entry keeps its
        /// previous BCWP, BCWS and Work values.
        /// </summary>
        private Dictionary<int, PrimaveraAuxData> auxiliaryData;
        /// <summary>
        /// User-defined-field values for every task. Convert narrows them to this task and indexes
        /// them by UDFTypeName, so each type name may appear at most once per task.
        /// </summary>
        private List<PrimaveraUDF> udfValues;
        /// <summary>
        /// Current resource assignments. They are summed for the baseline cost fallback and joined
        /// into ResourceNames.
        /// </summary>
        private List<PrimaveraTaskResource> taskResourceData;
        /// <summary>
        /// Assignments from the baseline schedule, matched by the baseline row's task_id rather
        /// than this task's id.
        /// </summary>
        private List<PrimaveraTaskResource> baselineTaskResourceData;
        /// <summary>
        /// The matching activity row from a baseline schedule, or null. When present it supplies
        /// the baseline duration, the baseline task id, and any baseline dates the current row
        /// leaves empty.
        /// </summary>
        private DataRow drBaseline;
        /// <summary>
        /// Set to true only when Convert receives an object that is not a data record. An exception
        /// inside Convert reports through lastMessage alone, and neither Clear nor a later
        /// successful Convert sets this back to false.
        /// </summary>
        private bool hadError;
        private bool hadWarning;
        /// <summary>
        /// Emptied at the start of every Convert, so it only ever describes the latest call.
        /// </summary>
        private string lastMessage = "";
        /// <summary>
        /// A new task starts active, and Clear sets it back to true.
        /// </summary>
        private bool active = true;
        private string durationText;
        private bool manual;
        private double acwp;
        private double actualDuration;
        private DateTime actualFinish;
        private double actualOvertimeCost;
        private double actualOvertimeWork;
        private DateTime actualStart;
        private double actualWork;
        private double baselineCost;
        /// <summary>
        /// Holds hours as read from target_drtn_hr_cnt until the end of Convert, then minutes after
        /// NormalizeDuration multiplies by 60.
        /// </summary>
        private double baselineDuration;
        private string baselineDurationText = "";
        private bool baselineDurationEstimated;
        private DateTime baselineFinish;
        private string baselineFinishText = "";
        private DateTime baselineStart;
        private string baselineStartText = "";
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
        /// <summary>
        /// Holds working days from the calendar during Convert. It is then multiplied by 60 and by
        /// the project's DayDuration, so 3 days with a DayDuration of 8 ends as 1440.
        /// </summary>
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
        private string finishText = "";
        private double finishSlack;
        /// <summary>
        /// Minutes between the best available finish and the baseline finish. A positive value
        /// means the task finishes later than the baseline.
        /// </summary>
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
        private int outlineLevel;
        private List<IBelrovelTask> outlineChildren;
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
        /// <summary>
        /// Stored as a fraction from 0 to 1, not as a value from 0 to 100.
        /// </summary>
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
        /// <summary>
        /// Built by appending each assigned resource name followed by a space, so it carries a
        /// trailing space.
        /// </summary>
        private string resourceNames;
        private List<IResource> resources;
        private bool responsePending;
        private DateTime resume;
        private bool rollup;
        /// <summary>
        /// These scheduled values start empty here, and Clear gives them the same values again.
        /// </summary>
        private DateTime scheduledFinish = DateTime.MinValue;
        private string scheduledDuration = "";
        private DateTime scheduledStart = DateTime.MinValue;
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
        private string startText = "";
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
        /// <summary>
        /// Minutes, computed as the source float hours times 60. Critical is derived from this
        /// value.
        /// </summary>
        private double totalSlack;
        private string uniqueQualifier;
        /// <summary>
        /// Has the form "ProjectId|task_id", so tasks with equal ids in different projects stay
        /// distinct.
        /// </summary>
        private string uniqueID;
        private string uniqueIDPredecessors;
        private string uniqueIDSuccessors;
        private bool updateNeeded;
        /// <summary>
        /// Baseline cost minus actual cost, stored as text.
        /// </summary>
        private string vac;
        private bool warning;
        private string wbs;
        private string wbsPredecessors;
        private string wbsSuccessors;
        private double work;
        private double workVariance;
        #endregion
        #region Constructors
        /// <summary>
        /// Leaves every lookup null. A Convert call on such an instance fails in its try block and
        /// returns false, unless the task is filtered out first.
        /// </summary>
        public PrimaveraTask()
            : base()
        {
        }
        /// <summary>
        /// Stores references to the caller's collections, not copies of them. Any change the caller
        /// makes to them later is seen by a later Convert call on this task.
        /// </summary>
        public PrimaveraTask(DataRow dr,
            DataRow drBaseline,
            PrimaveraProject project,
            List<PrimaveraCalendar> calendars,
            List<PrimaveraUDF> udfValues,
            Dictionary<int, PrimaveraAuxData> auxiliaryData,
            List<PrimaveraTaskResource> resources,
            List<PrimaveraTaskResource> baselineResource,
            EventHandler<SPACommon.Objects.TaskExtractionArgs> update,
            Dictionary<string, string> filteredTasks)
        {
            // All handlers and lookups are assigned before Convert runs, because Convert reads
            // them only through these fields and raises the progress event through
            // extractionUpdate.
            this.extractionUpdate = update;
            this.filteredTasks = filteredTasks;
            this.calendars = calendars;
            this.primaveraProject = project;
            this.auxiliaryData = auxiliaryData;
            this.udfValues = udfValues;
            this.taskResourceData = resources;
            this.baselineTaskResourceData = baselineResource;
            this.drBaseline = drBaseline;
            // The row is read through a reader over a copy of it. The qualifier is empty, so
            // UniqueQualifier is not set by this path; the return value of Convert is ignored and
            // callers must check HadError or LastMessage.
            DataTable rowTable = dr.Table.Clone();
            // ImportRow copies the row's values into the empty clone, so the reader holds exactly
            // this one row and the source table is left unchanged.
            rowTable.ImportRow(dr);
            DataTableReader rowReader = rowTable.CreateDataReader();
            // Moves the reader onto that single row. Without this call, Convert's column reads
            // would have no current record.
            rowReader.Read();
            this.Convert(rowReader, "", filteredTasks);
        }
        /// <summary>
        /// Resets the data fields to their empty defaults. The lookups from the constructor and the
        /// error state are not reset.
        /// </summary>
        public override void Initialize()
        {
            this.Clear();
        }
        #endregion
        #region IBelrovelTask Members
        /// <summary>
        /// Returns true only when the whole record was read. It returns false when the input is not
        /// a data record, when the task is filtered out, or when an exception stops the read
        /// partway. After a partway stop, the fields set before the failure keep their new values.
        /// </summary>
        public override bool Convert(object o, string qualifier, Dictionary<string, string> filteredTasks)
        {
            // Stays true unless the catch block runs; the early exits return false directly.
            bool ret = true;
            this.lastMessage = "";

            try
            {
                var reader = o as System.Data.IDataRecord;
                // Only a data reader's record is accepted, such as an OleDb reader or the reader
                // the row constructor passes; any other object sets HadError and returns false.
                if (reader == null)
                {
                    // HadError is set together with a fixed message. The filter exit below sets
                    // neither, which is how a caller can tell a filtered task from a failed one.
                    this.hadError = true;
                    this.lastMessage = "Primavera activity data not in expected format, cannot convert this task";
                    return false;
                }

                // The id is kept as text for the filter and for UniqueID, and is later parsed to
                // int for the lookups keyed by number. A blank or non-numeric task_id makes that
                // parse throw, and the catch block turns the throw into a false return.
                this.id = reader["task_id"].ToString();
                reader.GetNullableValue<string>("guid");
                this.name = reader.GetNullableValue<string>("task_name");
                // Don't return anything if the current task is not part of the converting tasks.
                if (filteredTasks != null && filteredTasks.Count > 0 && !filteredTasks.ContainsKey(this.id))
                {
                    // Returns before the progress event and before any other field is set, so a
                    // filtered task keeps only its id and name from this call. A null or empty
                    // filter keeps every task.
                    return false;
                }

                if (this.extractionUpdate != null)
                {
                    // The task itself is the sender, and StatusText ends with the task name, which
                    // may be empty.
                    this.extractionUpdate(this, new SPACommon.Objects.TaskExtractionArgs { ProjectName = this.primaveraProject.ProjectName, TaskExtracted = true, StatusText = "Extracting task " + name });
                }
                // Every converted task gets the same fixed provider label.
                this.taskProvider = "Primavera P6 for SQL Server and Oracle";


                // With ProjectId 55 and task_id 1234, the result is "55|1234".
                this.uniqueID = String.Format("{0}|{1}", this.primaveraProject.ProjectId, this.id);



                // Actual cost from act_cost. It is the second operand of VAC below.
                this.acwp = reader.GetNullableValue<double>("act_cost");
                this.actualStart = reader.GetNullableValue<DateTime>("act_start_date");
                this.actualFinish = reader.GetNullableValue<DateTime>("act_end_date");
                // The baseline dates come straight from the current row first. The fallbacks
                // further down run only for a date that is still DateTime.MinValue.
                this.baselineFinish = reader.GetNullableValue<DateTime>("base_end_date");
                this.baselineStart = reader.GetNullableValue<DateTime>("base_start_date");

                // Stays -1 when there is no baseline row. In that case the baseline-resource sum
                // below matches only resources whose TaskId is -1.
                var baselineId = -1;
                if (drBaseline != null)
                {
                    baselineId = drBaseline.GetNullableValue<int>("task_id");
                }
                // A baseline row, when present, wins over the current row's own target duration.
                // Either way the value is in hours until it is normalised.
                if (drBaseline == null)
                {
                    this.baselineDuration = reader.GetNullableValue<double>("target_drtn_hr_cnt");
                }
                else
                {
                    this.baselineDuration = drBaseline.GetNullableValue<double>("target_drtn_hr_cnt");
                }

                // Prefers the baseline schedule's assignments and falls back to the current ones;
                // if neither has entries, baselineCost keeps its previous value. For example, two
                // matching assignments with TargetCost 100 and 250 give a baselineCost of 350.
                if (this.baselineTaskResourceData != null && this.baselineTaskResourceData.Where(p => p.TaskId == baselineId).Count() > 0)
                {
                    this.baselineCost = this.baselineTaskResourceData.Where(p => p.TaskId == baselineId).Sum(p => p.TargetCost);
                }
                else if (this.taskResourceData != null &&
                    this.taskResourceData.Where(p => p.TaskId.ToString() == this.id).Count() > 0)
                {
                    this.baselineCost = this.taskResourceData.Where(p => p.TaskId.ToString() == this.id).Sum(p => p.TargetCost);
                }

                // Also the divisor for both percent values below, which are only computed when
                // this value is above zero.
                this.baselineWork = reader.GetNullableValue<double>("base_work_cost");

                //Fixed Duration Percent Complete
                string evComputeType = reader.GetNullableValue<string>("ev_compute_type");
                // Stays true when ev_compute_type is missing, empty or "ec_cmp_pct" in any case,
                // and becomes false for any other code. When it is false and actual dates exist,
                // those actual dates become the baseline fallbacks.
                bool fdPrctComplete = true;
                if (!string.IsNullOrEmpty(evComputeType) && evComputeType.ToLower() != "ec_cmp_pct")
                {
                    fdPrctComplete = false;
                }

                //BCWS, BCWP
                int nId = System.Convert.ToInt32(this.id);
                // A task with no earned-value entry keeps its previous BCWP, BCWS and Work. Work
                // feeds PercentWorkComplete below, so it has to be set before that step.
                if (auxiliaryData.ContainsKey(nId))
                {
                    PrimaveraAuxData auxData = auxiliaryData[nId];
                    this.bcwp = auxData.BCWP;
                    this.bcws = auxData.BCWS;
                    this.work = auxData.ActualWorkQty;
                }

                // Each constraint type changes only when its code is non-empty. Otherwise it keeps
                // its previous value, which is AsSoonAsPossible after Clear.
                string cstr_type = reader.GetNullableValue<string>("cstr_type");
                if (!string.IsNullOrEmpty(cstr_type))
                {
                    this.constraintType = this.ParseConstraintType(cstr_type);
                }
                cstr_type = reader.GetNullableValue<string>("cstr_type2");
                if (!string.IsNullOrEmpty(cstr_type))
                {
                    this.constraintType2 = this.ParseConstraintType(cstr_type);
                }
                // Unlike the types above, the constraint dates are assigned whatever the columns
                // return, even when the constraint code is empty.
                this.constraintDate = reader.GetNullableValue<DateTime>("cstr_date");
                this.constraintDate2 = reader.GetNullableValue<DateTime>("cstr_date2");

                // Hours times 60 gives minutes, so 8 float hours become 480.
                this.totalSlack = reader.GetNullableValue<double>("total_float_hr_cnt") * 60;
                // The threshold is CriticalHourDuration converted to minutes the same way. With a
                // threshold of 0, a float of -2 hours (-120 minutes) is critical and 8 hours (480
                // minutes) is not; a float exactly equal to the threshold also counts as critical.
                this.critical = this.totalSlack <= this.primaveraProject.CriticalHourDuration * 60 ? true : false;

                // Creation date of the source record, taken as read.
                this.created = reader.GetNullableValue<DateTime>("create_date");
                // This local dictionary hides the udfValues field for the rest of Convert. If the
                // same UDFTypeName appears twice for one task, ToDictionary throws, and Convert
                // returns false through its catch block.
                var udfValues = this.udfValues.Where(p => p.TaskId == nId).ToDictionary(p => p.UDFTypeName);
                // A missing user_start_dateN field gives DateTime.MinValue. A field that is
                // present but has no date value makes .Value throw, which ends Convert through the
                // catch block.
                this.date1 = udfValues.ContainsKey("user_start_date1") ?
                    udfValues["user_start_date1"].DateTimeValue.Value : DateTime.MinValue;
                this.date2 = udfValues.ContainsKey("user_start_date2") ?
                    udfValues["user_start_date2"].DateTimeValue.Value : DateTime.MinValue; ;
                this.date3 = udfValues.ContainsKey("user_start_date3") ?
                    udfValues["user_start_date3"].DateTimeValue.Value : DateTime.MinValue; ;
                this.date4 = udfValues.ContainsKey("user_start_date4") ?
                    udfValues["user_start_date4"].DateTimeValue.Value : DateTime.MinValue; ;
                this.date5 = udfValues.ContainsKey("user_start_date5") ?
                    udfValues["user_start_date5"].DateTimeValue.Value : DateTime.MinValue; ;
                this.date6 = udfValues.ContainsKey("user_start_date6") ?
                    udfValues["user_start_date6"].DateTimeValue.Value : DateTime.MinValue; ;
                this.date7 = udfValues.ContainsKey("user_start_date7") ?
                    udfValues["user_start_date7"].DateTimeValue.Value : DateTime.MinValue; ;
                this.date8 = udfValues.ContainsKey("user_start_date8") ?
                    udfValues["user_start_date8"].DateTimeValue.Value : DateTime.MinValue; ;
                this.date9 = udfValues.ContainsKey("user_start_date9") ?
                     udfValues["user_start_date9"].DateTimeValue.Value : DateTime.MinValue; ;
                this.date10 = udfValues.ContainsKey("user_start_date10") ?
                     udfValues["user_start_date10"].DateTimeValue.Value : DateTime.MinValue; ;

                // The finish-date fields follow the same rule as the start dates, reading
                // user_finish_date1 to user_finish_date10.
                this.finish1 = udfValues.ContainsKey("user_finish_date1") ?
                     udfValues["user_finish_date1"].DateTimeValue.Value : DateTime.MinValue; ;
                this.finish2 = udfValues.ContainsKey("user_finish_date2") ?
                     udfValues["user_finish_date2"].DateTimeValue.Value : DateTime.MinValue; ;
                this.finish3 = udfValues.ContainsKey("user_finish_date3") ?
                     udfValues["user_finish_date3"].DateTimeValue.Value : DateTime.MinValue; ;
                this.finish4 = udfValues.ContainsKey("user_finish_date4") ?
                     udfValues["user_finish_date4"].DateTimeValue.Value : DateTime.MinValue; ;
                this.finish5 = udfValues.ContainsKey("user_finish_date5") ?
                     udfValues["user_finish_date5"].DateTimeValue.Value : DateTime.MinValue; ;
                this.finish6 = udfValues.ContainsKey("user_finish_date6") ?
                     udfValues["user_finish_date6"].DateTimeValue.Value : DateTime.MinValue; ;
                this.finish7 = udfValues.ContainsKey("user_finish_date7") ?
                     udfValues["user_finish_date7"].DateTimeValue.Value : DateTime.MinValue; ;
                this.finish8 = udfValues.ContainsKey("user_finish_date8") ?
                     udfValues["user_finish_date8"].DateTimeValue.Value : DateTime.MinValue; ;
                this.finish9 = udfValues.ContainsKey("user_finish_date9") ?
                     udfValues["user_finish_date9"].DateTimeValue.Value : DateTime.MinValue; ;
                this.finish10 = udfValues.ContainsKey("user_finish_date10") ?
                     udfValues["user_finish_date10"].DateTimeValue.Value : DateTime.MinValue; ;

                // The planned start. Both duration and the baseline-start fallback depend on it,
                // so it must be assigned before those steps.
                this.start = reader.GetNullableValue<DateTime>("target_start_date");

                string status = reader.GetNullableValue<string>("status_code");
                // The status comparison is exact and case-sensitive, unlike the other codes in
                // Convert, which are lower-cased first. Only an active task takes the re-estimated
                // reend_date as its finish; every other status uses target_end_date.
                if (status == "TK_Active")
                {
                    this.finish = reader.GetNullableValue<DateTime>("reend_date");
                }
                else
                {
                    this.finish = reader.GetNullableValue<DateTime>("target_end_date");
                }
                // The calendar id selects which working calendar counts the days of the task.
                int calendarId = reader.GetNullableValue<int>("clndr_id");
                PrimaveraCalendar cal = null;
                if (this.calendars != null)
                {
                    // FirstOrDefault gives null when no calendar has this id. Reading CalendarName
                    // just below then throws, and Convert returns false.
                    cal = this.calendars.Where(p => p.CalendarId == calendarId).FirstOrDefault();
                }
                else
                {
                    // Used only when no calendar list was supplied at all.
                    cal = new PrimaveraCalendar(null);
                    cal.SetDefaultCalendar();
                }
                // Only the calendar's name is kept on the task; the calendar object is used for
                // this call alone.
                this.calendar = cal.CalendarName;

                if (start != DateTime.MinValue && finish != DateTime.MinValue)
                {
                    // Computed only when both dates are set. Otherwise duration keeps its previous
                    // value, which is 0 on a new or cleared task.
                    this.duration = cal.GetDurationInDays(start, finish);
                }

                //check when it's multi baselines
                if (this.baselineStart == DateTime.MinValue)
                {
                    // With no baseline row, a started task whose earned-value type is not
                    // ec_cmp_pct uses its actual start; any other task uses its planned start.
                    // With a baseline row, that row's target_start_date is used.
                    if (drBaseline == null)
                    {
                        if (this.actualStart != DateTime.MinValue && !fdPrctComplete)
                        {
                            this.baselineStart = this.actualStart;
                        }
                        else
                        {
                            this.baselineStart = this.start;
                        }
                    }
                    else
                    {
                        this.baselineStart = drBaseline.GetNullableValue<DateTime>("target_start_date");
                    }
                }

                // Mirrors the baseline-start fallback, using actual and planned finish or the
                // baseline row's target_end_date. It must follow the assignment of finish above.
                if (this.baselineFinish == DateTime.MinValue)
                {
                    if (drBaseline == null)
                    {
                        if (this.actualFinish != DateTime.MinValue && !fdPrctComplete)
                        {
                            this.baselineFinish = this.actualFinish;
                        }
                        else
                        {
                            this.baselineFinish = this.finish;
                        }
                    }
                    else
                    {
                        this.baselineFinish = drBaseline.GetNullableValue<DateTime>("target_end_date");
                    }
                }

                // User duration fields are read as plain numbers here and are multiplied by 60 in
                // the normalisation block at the end.
                this.duration1 = udfValues.ContainsKey("user_duration1") ? udfValues["user_duration1"].NumberValue.Value : 0; ;
                this.duration2 = udfValues.ContainsKey("user_duration2") ? udfValues["user_duration2"].NumberValue.Value : 0;
                this.duration3 = udfValues.ContainsKey("user_duration3") ? udfValues["user_duration3"].NumberValue.Value : 0;
                this.duration4 = udfValues.ContainsKey("user_duration4") ? udfValues["user_duration4"].NumberValue.Value : 0;
                this.duration5 = udfValues.ContainsKey("user_duration5") ? udfValues["user_duration5"].NumberValue.Value : 0;
                this.duration6 = udfValues.ContainsKey("user_duration6") ? udfValues["user_duration6"].NumberValue.Value : 0;
                this.duration7 = udfValues.ContainsKey("user_duration7") ? udfValues["user_duration7"].NumberValue.Value : 0;
                this.duration8 = udfValues.ContainsKey("user_duration8") ? udfValues["user_duration8"].NumberValue.Value : 0;
                this.duration9 = udfValues.ContainsKey("user_duration9") ? udfValues["user_duration9"].NumberValue.Value : 0;
                this.duration10 = udfValues.ContainsKey("user_duration10") ? udfValues["user_duration10"].NumberValue.Value : 0;

                // Convert.ToBoolean turns any non-zero number into true, so 1 gives true and 0
                // gives false. A missing field gives false.
                this.durationEstimated1 = udfValues.ContainsKey("user_duration_estimated1") ? System.Convert.ToBoolean(udfValues["user_duration_estimated1"].NumberValue.Value) : false;
                this.durationEstimated2 = udfValues.ContainsKey("user_duration_estimated2") ? System.Convert.ToBoolean(udfValues["user_duration_estimated2"].NumberValue.Value) : false;
                this.durationEstimated3 = udfValues.ContainsKey("user_duration_estimated3") ? System.Convert.ToBoolean(udfValues["user_duration_estimated3"].NumberValue.Value) : false;
                this.durationEstimated4 = udfValues.ContainsKey("user_duration_estimated4") ? System.Convert.ToBoolean(udfValues["user_duration_estimated4"].NumberValue.Value) : false;
                this.durationEstimated5 = udfValues.ContainsKey("user_duration_estimated5") ? System.Convert.ToBoolean(udfValues["user_duration_estimated5"].NumberValue.Value) : false;
                this.durationEstimated6 = udfValues.ContainsKey("user_duration_estimated6") ? System.Convert.ToBoolean(udfValues["user_duration_estimated6"].NumberValue.Value) : false;
                this.durationEstimated7 = udfValues.ContainsKey("user_duration_estimated7") ? System.Convert.ToBoolean(udfValues["user_duration_estimated7"].NumberValue.Value) : false;
                this.durationEstimated8 = udfValues.ContainsKey("user_duration_estimated8") ? System.Convert.ToBoolean(udfValues["user_duration_estimated8"].NumberValue.Value) : false;
                this.durationEstimated9 = udfValues.ContainsKey("user_duration_estimated9") ? System.Convert.ToBoolean(udfValues["user_duration_estimated9"].NumberValue.Value) : false;
                this.durationEstimated10 = udfValues.ContainsKey("user_duration_estimated10") ? System.Convert.ToBoolean(udfValues["user_duration_estimated10"].NumberValue.Value) : false;

                // Both operands are still in their pre-normalisation units here (baseline in
                // hours, duration in days), so each is normalised to minutes as below.
                this.durationVariance = this.NormalizeDuration(baselineDuration) - this.NormalizeDuration(duration) * this.primaveraProject.DayDuration;

                // The durationVariance computed above is final, because the normalisation below
                // does not touch it. With a baseline of 24 hours, 3 days and a DayDuration of 8,
                // it is 24*60 - 3*60*8 = 0.
                this.earlyStart = reader.GetNullableValue<DateTime>("early_start_date");
                this.earlyFinish = reader.GetNullableValue<DateTime>("early_end_date");
                string complete_pct_type = reader.GetNullableValue<string>("complete_pct_type");
                // A missing complete_pct_type is not effort driven.
                effortDriven = complete_pct_type != null && complete_pct_type.ToLower() == "cp_units" ? true : false;
                double est_wt = reader.GetNullableValue<double>("est_wt");
                // Any positive est_wt marks the task as estimated; zero or a negative value does
                // not.
                estimated = est_wt > 0 ? true : false;
                externalTask = false; //primavera doesn't support external task

                //Primavera's early finish changes every refresh until the actual finish is populated.
                //Should compare to Baseline, actual need to look at early finish and target dates..

                if (actualFinish != DateTime.MinValue)
                {
                    // Uses the actual finish when there is one, else the early finish, else the
                    // planned finish. For example, an actual finish one day after the baseline
                    // finish gives 1440 minutes.
                    this.finishVariance = (actualFinish - baselineFinish).TotalMinutes;
                }
                else if (earlyFinish != DateTime.MinValue)
                {
                    this.finishVariance = (earlyFinish - baselineFinish).TotalMinutes;
                }
                else
                {
                    this.finishVariance = (finish - baselineFinish).TotalMinutes;
                }


                // The flags follow the same rule as the duration-estimated fields: a non-zero
                // number is true, and a missing field is false.
                this.flag1 = udfValues.ContainsKey("user_flag1") ? System.Convert.ToBoolean(udfValues["user_flag1"].NumberValue.Value) : false;
                this.flag2 = udfValues.ContainsKey("user_flag2") ? System.Convert.ToBoolean(udfValues["user_flag2"].NumberValue.Value) : false;
                this.flag3 = udfValues.ContainsKey("user_flag3") ? System.Convert.ToBoolean(udfValues["user_flag3"].NumberValue.Value) : false;
                this.flag4 = udfValues.ContainsKey("user_flag4") ? System.Convert.ToBoolean(udfValues["user_flag4"].NumberValue.Value) : false;
                this.flag5 = udfValues.ContainsKey("user_flag5") ? System.Convert.ToBoolean(udfValues["user_flag5"].NumberValue.Value) : false;
                this.flag6 = udfValues.ContainsKey("user_flag6") ? System.Convert.ToBoolean(udfValues["user_flag6"].NumberValue.Value) : false;
                this.flag7 = udfValues.ContainsKey("user_flag7") ? System.Convert.ToBoolean(udfValues["user_flag7"].NumberValue.Value) : false;
                this.flag8 = udfValues.ContainsKey("user_flag8") ? System.Convert.ToBoolean(udfValues["user_flag8"].NumberValue.Value) : false;
                this.flag9 = udfValues.ContainsKey("user_flag9") ? System.Convert.ToBoolean(udfValues["user_flag9"].NumberValue.Value) : false;
                this.flag10 = udfValues.ContainsKey("user_flag10") ? System.Convert.ToBoolean(udfValues["user_flag10"].NumberValue.Value) : false;
                this.flag11 = udfValues.ContainsKey("user_flag11") ? System.Convert.ToBoolean(udfValues["user_flag11"].NumberValue.Value) : false;
                this.flag12 = udfValues.ContainsKey("user_flag12") ? System.Convert.ToBoolean(udfValues["user_flag12"].NumberValue.Value) : false;
                this.flag13 = udfValues.ContainsKey("user_flag13") ? System.Convert.ToBoolean(udfValues["user_flag13"].NumberValue.Value) : false;
                this.flag14 = udfValues.ContainsKey("user_flag14") ? System.Convert.ToBoolean(udfValues["user_flag14"].NumberValue.Value) : false;
                this.flag15 = udfValues.ContainsKey("user_flag15") ? System.Convert.ToBoolean(udfValues["user_flag15"].NumberValue.Value) : false;
                this.flag16 = udfValues.ContainsKey("user_flag16") ? System.Convert.ToBoolean(udfValues["user_flag16"].NumberValue.Value) : false;
                this.flag17 = udfValues.ContainsKey("user_flag17") ? System.Convert.ToBoolean(udfValues["user_flag17"].NumberValue.Value) : false;
                this.flag18 = udfValues.ContainsKey("user_flag18") ? System.Convert.ToBoolean(udfValues["user_flag18"].NumberValue.Value) : false;
                this.flag19 = udfValues.ContainsKey("user_flag19") ? System.Convert.ToBoolean(udfValues["user_flag19"].NumberValue.Value) : false;
                this.flag20 = udfValues.ContainsKey("user_flag20") ? System.Convert.ToBoolean(udfValues["user_flag20"].NumberValue.Value) : false;


                // Converted from hours to minutes the same way as total slack.
                this.freeSlack = reader.GetNullableValue<double>("free_float_hr_cnt") * 60;

                this.lateStart = reader.GetNullableValue<DateTime>("late_start_date");
                this.lateFinish = reader.GetNullableValue<DateTime>("late_end_date");

                string task_type = reader.GetNullableValue<string>("task_type");
                if (!string.IsNullOrEmpty(task_type))
                {
                    // Both milestone task codes set Milestone, compared case-insensitively. An
                    // empty task_type leaves Milestone and Summary at their previous values.
                    if (task_type.ToLower() == "tt_finmile" || task_type.ToLower() == "tt_mile")
                        this.milestone = true;
                    else
                        this.milestone = false;
                    // Only the tt_loe code marks a task as a summary.
                    this.summary = task_type.ToLower() == "tt_loe" ? true : false;
                }
                // A missing numeric field becomes 0; a field present without a number makes .Value
                // throw.
                this.number1 = udfValues.ContainsKey("user_number1") ? udfValues["user_number1"].NumberValue.Value : 0;
                this.number2 = udfValues.ContainsKey("user_number2") ? udfValues["user_number2"].NumberValue.Value : 0;
                this.number3 = udfValues.ContainsKey("user_number3") ? udfValues["user_number3"].NumberValue.Value : 0;
                this.number4 = udfValues.ContainsKey("user_number4") ? udfValues["user_number4"].NumberValue.Value : 0;
                this.number5 = udfValues.ContainsKey("user_number5") ? udfValues["user_number5"].NumberValue.Value : 0;
                this.number6 = udfValues.ContainsKey("user_number6") ? udfValues["user_number6"].NumberValue.Value : 0;
                this.number7 = udfValues.ContainsKey("user_number7") ? udfValues["user_number7"].NumberValue.Value : 0;
                this.number8 = udfValues.ContainsKey("user_number8") ? udfValues["user_number8"].NumberValue.Value : 0;
                this.number9 = udfValues.ContainsKey("user_number9") ? udfValues["user_number9"].NumberValue.Value : 0;
                this.number10 = udfValues.ContainsKey("user_number10") ? udfValues["user_number10"].NumberValue.Value : 0;
                this.number11 = udfValues.ContainsKey("user_number11") ? udfValues["user_number11"].NumberValue.Value : 0;
                this.number12 = udfValues.ContainsKey("user_number12") ? udfValues["user_number12"].NumberValue.Value : 0;
                this.number13 = udfValues.ContainsKey("user_number13") ? udfValues["user_number13"].NumberValue.Value : 0;
                this.number14 = udfValues.ContainsKey("user_number14") ? udfValues["user_number14"].NumberValue.Value : 0;
                this.number15 = udfValues.ContainsKey("user_number15") ? udfValues["user_number15"].NumberValue.Value : 0;
                this.number16 = udfValues.ContainsKey("user_number16") ? udfValues["user_number16"].NumberValue.Value : 0;
                this.number17 = udfValues.ContainsKey("user_number17") ? udfValues["user_number17"].NumberValue.Value : 0;
                this.number18 = udfValues.ContainsKey("user_number18") ? udfValues["user_number18"].NumberValue.Value : 0;
                this.number19 = udfValues.ContainsKey("user_number19") ? udfValues["user_number19"].NumberValue.Value : 0;
                this.number20 = udfValues.ContainsKey("user_number20") ? udfValues["user_number20"].NumberValue.Value : 0;

                // Read into a local that is used only in the percent calculation below.
                double remainingWork = reader.GetNullableValue<double>("remain_work_qty");
                if (baselineWork > 0)
                {
                    // Both results are fractions. With a baselineWork of 40, a remainingWork of 10
                    // and a work of 30, both become 0.75.
                    this.percentComplete = (baselineWork - remainingWork) / baselineWork;
                    this.percentWorkComplete = work / baselineWork;
                }

                // Project holds the project name, while UniqueID above uses ProjectId.
                this.project = this.primaveraProject.ProjectName;
                if (this.taskResourceData != null)
                {
                    // Matches assignments by the numeric task id. Names are appended to whatever
                    // resourceNames already holds, so two assignments named R1 and R2 give "R1 R2
                    // " on a new task.
                    var taskResources = this.taskResourceData.Where(p => p.TaskId == nId).ToList<PrimaveraTaskResource>();
                    taskResources.ForEach(p => this.resourceNames = this.resourceNames + p.ResourceName + " ");
                }

                // Every converted task is marked as not recurring.
                this.recurring = false; //primavera doesn't have recurring task
                // The resume date is taken as read from the row.
                this.resume = reader.GetNullableValue<DateTime>("resume_date");

                // A missing text field becomes an empty string; a present one passes its
                // StringValue through unchanged.
                this.text1 = udfValues.ContainsKey("user_text1") ? udfValues["user_text1"].StringValue : "";
                this.text2 = udfValues.ContainsKey("user_text2") ? udfValues["user_text2"].StringValue : "";
                this.text3 = udfValues.ContainsKey("user_text3") ? udfValues["user_text3"].StringValue : "";
                this.text4 = udfValues.ContainsKey("user_text4") ? udfValues["user_text4"].StringValue : "";
                this.text5 = udfValues.ContainsKey("user_text5") ? udfValues["user_text5"].StringValue : "";
                this.text6 = udfValues.ContainsKey("user_text6") ? udfValues["user_text6"].StringValue : "";
                this.text7 = udfValues.ContainsKey("user_text7") ? udfValues["user_text7"].StringValue : "";
                this.text8 = udfValues.ContainsKey("user_text8") ? udfValues["user_text8"].StringValue : "";
                this.text9 = udfValues.ContainsKey("user_text9") ? udfValues["user_text9"].StringValue : "";
                this.text10 = udfValues.ContainsKey("user_text10") ? udfValues["user_text10"].StringValue : "";
                this.text11 = udfValues.ContainsKey("user_text11") ? udfValues["user_text11"].StringValue : "";
                this.text12 = udfValues.ContainsKey("user_text12") ? udfValues["user_text12"].StringValue : "";
                this.text13 = udfValues.ContainsKey("user_text13") ? udfValues["user_text13"].StringValue : "";
                this.text14 = udfValues.ContainsKey("user_text14") ? udfValues["user_text14"].StringValue : "";
                this.text15 = udfValues.ContainsKey("user_text15") ? udfValues["user_text15"].StringValue : "";
                this.text16 = udfValues.ContainsKey("user_text16") ? udfValues["user_text16"].StringValue : "";
                this.text17 = udfValues.ContainsKey("user_text17") ? udfValues["user_text17"].StringValue : "";
                this.text18 = udfValues.ContainsKey("user_text18") ? udfValues["user_text18"].StringValue : "";
                this.text19 = udfValues.ContainsKey("user_text19") ? udfValues["user_text19"].StringValue : "";
                this.text20 = udfValues.ContainsKey("user_text20") ? udfValues["user_text20"].StringValue : "";
                this.text21 = udfValues.ContainsKey("user_text21") ? udfValues["user_text21"].StringValue : "";
                this.text22 = udfValues.ContainsKey("user_text22") ? udfValues["user_text22"].StringValue : "";
                this.text23 = udfValues.ContainsKey("user_text23") ? udfValues["user_text23"].StringValue : "";
                this.text24 = udfValues.ContainsKey("user_text24") ? udfValues["user_text24"].StringValue : "";
                this.text25 = udfValues.ContainsKey("user_text25") ? udfValues["user_text25"].StringValue : "";
                this.text26 = udfValues.ContainsKey("user_text26") ? udfValues["user_text26"].StringValue : "";
                this.text27 = udfValues.ContainsKey("user_text27") ? udfValues["user_text27"].StringValue : "";
                this.text28 = udfValues.ContainsKey("user_text28") ? udfValues["user_text28"].StringValue : "";
                this.text29 = udfValues.ContainsKey("user_text29") ? udfValues["user_text29"].StringValue : "";
                this.text30 = udfValues.ContainsKey("user_text30") ? udfValues["user_text30"].StringValue : "";

                // Computed after both costs are final. A baselineCost of 350 and an acwp of 120
                // give "230", formatted with the current culture.
                this.vac = (baselineCost - acwp).ToString();
                // The WBS takes the short name column as given.
                this.wbs = reader.GetNullableValue<string>("wbs_short_name");


                //Normalize Duration
                this.baselineDuration = this.NormalizeDuration(this.baselineDuration);
                // actualDuration is not read from the row in Convert, so this step multiplies
                // whatever value the field already held.
                this.actualDuration = this.NormalizeDuration(this.actualDuration);
                this.duration = this.NormalizeDuration(this.duration);
                // Only the main duration is in days at this point, so only it is also scaled by
                // DayDuration after the factor of 60.
                this.duration *= this.primaveraProject.DayDuration;
                // User durations get the plain factor of 60 with no DayDuration scaling, so a
                // stored 2 becomes 120.
                this.duration1 = this.NormalizeDuration(this.duration1);
                this.duration2 = this.NormalizeDuration(this.duration2);
                this.duration3 = this.NormalizeDuration(this.duration3);
                this.duration4 = this.NormalizeDuration(this.duration4);
                this.duration5 = this.NormalizeDuration(this.duration5);
                this.duration6 = this.NormalizeDuration(this.duration6);
                this.duration7 = this.NormalizeDuration(this.duration7);
                this.duration8 = this.NormalizeDuration(this.duration8);
                this.duration9 = this.NormalizeDuration(this.duration9);
                this.duration10 = this.NormalizeDuration(this.duration10);
            }
            catch (Exception e)
            {
                // Any exception thrown after the reader check ends up here. Fields set before it
                // keep their values, and HadError is not changed.
                ret = false;
                this.lastMessage = e.ToFormattedExceptionString();
            }

            return ret;
        }

        /// <summary>
        /// Maps a source constraint code to ConstraintType. Two different codes can map to the same
        /// member, and any unrecognised code yields default(ConstraintType).
        /// </summary>
        private ConstraintType ParseConstraintType(string constraintString)
        {
            ConstraintType profile = default(ConstraintType);

            // Lower-casing first makes the match ignore case, so "CS_MSO" and "cs_mso" give the
            // same result.
            switch (constraintString.ToLower())
            {
                case "cs_alap":
                    profile = ConstraintType.AsLateAsPossible;
                    break;
                // Both of these codes produce MustFinishOn.
                case "cs_meo":
                case "cs_mandfin":
                    profile = ConstraintType.MustFinishOn;
                    break;
                case "cs_meoa":
                    profile = ConstraintType.FinishNoEarlierThan;
                    break;
                case "cs_meob":
                    profile = ConstraintType.FinishNoLaterThan;
                    break;
                case "cs_asap":
                    profile = ConstraintType.AsSoonAsPossible;
                    break;
                // Both of these codes produce MustStartOn.
                case "cs_mso":
                case "cs_mandstart":
                    profile = ConstraintType.MustStartOn;
                    break;
                case "cs_msoa":
                    profile = ConstraintType.StartNoEarlierThan;
                    break;
                case "cs_msob":
                    profile = ConstraintType.StartNoLaterThan;
                    break;
            }
            // An unmatched code leaves profile at its initial default value.
            return profile;
        }

        /// <summary>
        /// True only after Convert was given an object that is not a data record.
        /// </summary>
        public override bool HadError
        {
            get { return hadError; }
        }

        public override bool HadWarning
        {
            get { return hadWarning; }
        }

        /// <summary>
        /// Empty after a successful or filtered Convert. Otherwise it holds the fixed format
        /// message or the formatted exception text.
        /// </summary>
        public override string LastMessage
        {
            get { return lastMessage; }
        }

        public override bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public override string DurationText
        {
            get { return durationText; }
            set { durationText = value; }
        }

        public override bool Manual
        {
            get { return manual; }
            set { manual = value; }
        }

        /// <summary>
        /// Actual cost read from act_cost.
        /// </summary>
        public override double ACWP
        {
            get { return acwp; }
            set { acwp = value; }
        }

        public override double ActualDuration
        {
            get { return actualDuration; }
            set { actualDuration = value; }
        }

        public override DateTime ActualFinish
        {
            get { return actualFinish; }
            set { actualFinish = value; }
        }

        public override double ActualOvertimeCost
        {
            get { return actualOvertimeCost; }
            set { actualOvertimeCost = value; }
        }

        public override double ActualOvertimeWork
        {
            get { return actualOvertimeWork; }
            set { actualOvertimeWork = value; }
        }

        public override DateTime ActualStart
        {
            get { return actualStart; }
            set { actualStart = value; }
        }

        public override double ActualWork
        {
            get { return actualWork; }
            set { actualWork = value; }
        }

        /// <summary>
        /// Comes from summed TargetCost values, not from a cost column in the activity row.
        /// </summary>
        public override double BaselineCost
        {
            get { return baselineCost; }
            set { baselineCost = value; }
        }

        /// <summary>
        /// In minutes after Convert, for example 16 source hours become 960.
        /// </summary>
        public override double BaselineDuration
        {
            get { return baselineDuration; }
            set { baselineDuration = value; }
        }

        public override bool BaselineDurationEstimated
        {
            get { return baselineDurationEstimated; }
            set { baselineDurationEstimated = value; }
        }

        public override DateTime BaselineFinish
        {
            get { return baselineFinish; }
            set { baselineFinish = value; }
        }

        public override DateTime BaselineStart
        {
            get { return baselineStart; }
            set { baselineStart = value; }
        }

        public override double BaselineWork
        {
            get { return baselineWork; }
            set { baselineWork = value; }
        }

        /// <summary>
        /// BCWP and BCWS come from the earned-value lookup and are left unchanged when the task has
        /// no entry there.
        /// </summary>
        public override double BCWP
        {
            get { return bcwp; }
            set { bcwp = value; }
        }

        public override double BCWS
        {
            get { return bcws; }
            set { bcws = value; }
        }

        /// <summary>
        /// Holds the name of the calendar chosen in Convert. Clear does not reset it.
        /// </summary>
        public override string Calendar
        {
            get { return calendar; }
            set { calendar = value; }
        }

        /// <summary>
        /// Converted from the cstr_type code by ParseConstraintType; Clear sets it back to
        /// AsSoonAsPossible.
        /// </summary>
        public override ConstraintType ConstraintType
        {
            get { return constraintType; }
            set { constraintType = value; }
        }

        public override ConstraintType ConstraintType2
        {
            get { return constraintType2; }
            set { constraintType2 = value; }
        }

        public override DateTime ConstraintDate
        {
            get { return constraintDate; }
            set { constraintDate = value; }
        }

        public override DateTime ConstraintDate2
        {
            get { return constraintDate2; }
            set { constraintDate2 = value; }
        }

        public override double Cost
        {
            get { return cost; }
            set { cost = value; }
        }

        public override double Cost1
        {
            get { return cost1; }
            set { cost1 = value; }
        }

        public override double Cost2
        {
            get { return cost2; }
            set { cost2 = value; }
        }

        public override double Cost3
        {
            get { return cost3; }
            set { cost3 = value; }
        }

        public override double Cost4
        {
            get { return cost4; }
            set { cost4 = value; }
        }

        public override double Cost5
        {
            get { return cost5; }
            set { cost5 = value; }
        }

        public override double Cost6
        {
            get { return cost6; }
            set { cost6 = value; }
        }

        public override double Cost7
        {
            get { return cost7; }
            set { cost7 = value; }
        }

        public override double Cost8
        {
            get { return cost8; }
            set { cost8 = value; }
        }

        public override double Cost9
        {
            get { return cost9; }
            set { cost9 = value; }
        }

        public override double Cost10
        {
            get { return cost10; }
            set { cost10 = value; }
        }

        public override double CostVariance
        {
            get { return costVariance; }
            set { costVariance = value; }
        }

        public override DateTime Created
        {
            get { return created; }
            set { created = value; }
        }

        /// <summary>
        /// Derived once in Convert from total slack. Setting TotalSlack later does not change it.
        /// </summary>
        public override bool Critical
        {
            get { return critical; }
            set { critical = value; }
        }

        /// <summary>
        /// Date1 to Date10 carry the user start-date fields, with DateTime.MinValue when a field is
        /// missing.
        /// </summary>
        public override DateTime Date1
        {
            get { return date1; }
            set { date1 = value; }
        }

        public override DateTime Date2
        {
            get { return date2; }
            set { date2 = value; }
        }

        public override DateTime Date3
        {
            get { return date3; }
            set { date3 = value; }
        }

        public override DateTime Date4
        {
            get { return date4; }
            set { date4 = value; }
        }

        public override DateTime Date5
        {
            get { return date5; }
            set { date5 = value; }
        }

        public override DateTime Date6
        {
            get { return date6; }
            set { date6 = value; }
        }

        public override DateTime Date7
        {
            get { return date7; }
            set { date7 = value; }
        }

        public override DateTime Date8
        {
            get { return date8; }
            set { date8 = value; }
        }

        public override DateTime Date9
        {
            get { return date9; }
            set { date9 = value; }
        }

        public override DateTime Date10
        {
            get { return date10; }
            set { date10 = value; }
        }

        public override string Deadline
        {
            get { return deadline; }
            set { deadline = value; }
        }

        /// <summary>
        /// In minutes after Convert: working days times 60 times the project's DayDuration.
        /// </summary>
        public override double Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        /// <summary>
        /// Duration1 to Duration10 hold user-field numbers multiplied by 60.
        /// </summary>
        public override double Duration1
        {
            get { return duration1; }
            set { duration1 = value; }
        }

        public override double Duration2
        {
            get { return duration2; }
            set { duration2 = value; }
        }

        public override double Duration3
        {
            get { return duration3; }
            set { duration3 = value; }
        }

        public override double Duration4
        {
            get { return duration4; }
            set { duration4 = value; }
        }

        public override double Duration5
        {
            get { return duration5; }
            set { duration5 = value; }
        }

        public override double Duration6
        {
            get { return duration6; }
            set { duration6 = value; }
        }

        public override double Duration7
        {
            get { return duration7; }
            set { duration7 = value; }
        }

        public override double Duration8
        {
            get { return duration8; }
            set { duration8 = value; }
        }

        public override double Duration9
        {
            get { return duration9; }
            set { duration9 = value; }
        }

        public override double Duration10
        {
            get { return duration10; }
            set { duration10 = value; }
        }

        /// <summary>
        /// True when the matching user field holds a non-zero number.
        /// </summary>
        public override bool DurationEstimated1
        {
            get { return durationEstimated1; }
            set { durationEstimated1 = value; }
        }

        public override bool DurationEstimated2
        {
            get { return durationEstimated2; }
            set { durationEstimated2 = value; }
        }

        public override bool DurationEstimated3
        {
            get { return durationEstimated3; }
            set { durationEstimated3 = value; }
        }

        public override bool DurationEstimated4
        {
            get { return durationEstimated4; }
            set { durationEstimated4 = value; }
        }

        public override bool DurationEstimated5
        {
            get { return durationEstimated5; }
            set { durationEstimated5 = value; }
        }

        public override bool DurationEstimated6
        {
            get { return durationEstimated6; }
            set { durationEstimated6 = value; }
        }

        public override bool DurationEstimated7
        {
            get { return durationEstimated7; }
            set { durationEstimated7 = value; }
        }

        public override bool DurationEstimated8
        {
            get { return durationEstimated8; }
            set { durationEstimated8 = value; }
        }

        public override bool DurationEstimated9
        {
            get { return durationEstimated9; }
            set { durationEstimated9 = value; }
        }

        public override bool DurationEstimated10
        {
            get { return durationEstimated10; }
            set { durationEstimated10 = value; }
        }

        /// <summary>
        /// Baseline minutes minus scheduled minutes, so a positive value means the schedule is
        /// shorter than the baseline.
        /// </summary>
        public override double DurationVariance
        {
            get { return durationVariance; }
            set { durationVariance = value; }
        }

        public override DateTime EarlyFinish
        {
            get { return earlyFinish; }
            set { earlyFinish = value; }
        }

        public override DateTime EarlyStart
        {
            get { return earlyStart; }
            set { earlyStart = value; }
        }

        public override bool EffortDriven
        {
            get { return effortDriven; }
            set { effortDriven = value; }
        }

        public override bool Estimated
        {
            get { return estimated; }
            set { estimated = value; }
        }

        public override bool ExternalTask
        {
            get { return externalTask; }
            set { externalTask = value; }
        }

        /// <summary>
        /// The re-estimated end date for an active task, otherwise the target end date.
        /// </summary>
        public override DateTime Finish
        {
            get { return finish; }
            set { finish = value; }
        }

        /// <summary>
        /// Finish1 to Finish10 carry the user finish-date fields, with DateTime.MinValue when a
        /// field is missing.
        /// </summary>
        public override DateTime Finish1
        {
            get { return finish1; }
            set { finish1 = value; }
        }

        public override DateTime Finish2
        {
            get { return finish2; }
            set { finish2 = value; }
        }

        public override DateTime Finish3
        {
            get { return finish3; }
            set { finish3 = value; }
        }

        public override DateTime Finish4
        {
            get { return finish4; }
            set { finish4 = value; }
        }

        public override DateTime Finish5
        {
            get { return finish5; }
            set { finish5 = value; }
        }

        public override DateTime Finish6
        {
            get { return finish6; }
            set { finish6 = value; }
        }

        public override DateTime Finish7
        {
            get { return finish7; }
            set { finish7 = value; }
        }

        public override DateTime Finish8
        {
            get { return finish8; }
            set { finish8 = value; }
        }

        public override DateTime Finish9
        {
            get { return finish9; }
            set { finish9 = value; }
        }

        public override DateTime Finish10
        {
            get { return finish10; }
            set { finish10 = value; }
        }

        public override double FinishSlack
        {
            get { return finishSlack; }
            set { finishSlack = value; }
        }

        /// <summary>
        /// In minutes, measured against whichever finish date Convert chose as the best available.
        /// </summary>
        public override double FinishVariance
        {
            get { return finishVariance; }
            set { finishVariance = value; }
        }

        public override double FixedCost
        {
            get { throw new NotImplementedException("fixedCost is not implemented."); }
            set { fixedCost = value; }
        }

        public override int FixedCostAccrual
        {
            get { throw new NotImplementedException("fixedCostAccrual is not implemented."); }
            set { fixedCostAccrual = value; }
        }

        /// <summary>
        /// Flag1 to Flag20 are true when the matching user field holds a non-zero number.
        /// </summary>
        public override bool Flag1
        {
            get { return flag1; }
            set { flag1 = value; }
        }

        public override bool Flag2
        {
            get { return flag2; }
            set { flag2 = value; }
        }

        public override bool Flag3
        {
            get { return flag3; }
            set { flag3 = value; }
        }

        public override bool Flag4
        {
            get { return flag4; }
            set { flag4 = value; }
        }

        public override bool Flag5
        {
            get { return flag5; }
            set { flag5 = value; }
        }

        public override bool Flag6
        {
            get { return flag6; }
            set { flag6 = value; }
        }

        public override bool Flag7
        {
            get { return flag7; }
            set { flag7 = value; }
        }

        public override bool Flag8
        {
            get { return flag8; }
            set { flag8 = value; }
        }

        public override bool Flag9
        {
            get { return flag9; }
            set { flag9 = value; }
        }

        public override bool Flag10
        {
            get { return flag10; }
            set { flag10 = value; }
        }

        public override bool Flag11
        {
            get { return flag11; }
            set { flag11 = value; }
        }

        public override bool Flag12
        {
            get { return flag12; }
            set { flag12 = value; }
        }

        public override bool Flag13
        {
            get { return flag13; }
            set { flag13 = value; }
        }

        public override bool Flag14
        {
            get { return flag14; }
            set { flag14 = value; }
        }

        public override bool Flag15
        {
            get { return flag15; }
            set { flag15 = value; }
        }

        public override bool Flag16
        {
            get { return flag16; }
            set { flag16 = value; }
        }

        public override bool Flag17
        {
            get { return flag17; }
            set { flag17 = value; }
        }

        public override bool Flag18
        {
            get { return flag18; }
            set { flag18 = value; }
        }

        public override bool Flag19
        {
            get { return flag19; }
            set { flag19 = value; }
        }

        public override bool Flag20
        {
            get { return flag20; }
            set { flag20 = value; }
        }

        /// <summary>
        /// In minutes, the source free float hours times 60.
        /// </summary>
        public override double FreeSlack
        {
            get { return freeSlack; }
            set { freeSlack = value; }
        }

        /// <summary>
        /// The task_id as text, and the key that the filter dictionary is checked against.
        /// </summary>
        public override string ID
        {
            get { return id; }
            set { id = value; }
        }

        public override DateTime LateFinish
        {
            get { return lateFinish; }
            set { lateFinish = value; }
        }

        public override DateTime LateStart
        {
            get { return lateStart; }
            set { lateStart = value; }
        }

        public override bool LevelIndividualAssignments
        {
            get { return levelIndividualAssignments; }
            set { levelIndividualAssignments = value; }
        }

        public override bool LevelingCanSplit
        {
            get { return levelingCanSplit; }
            set { levelingCanSplit = value; }
        }

        public override double LevelingDelay
        {
            get { return levelingDelay; }
            set { levelingDelay = value; }
        }

        public override bool LinkedFields
        {
            get { return linkedFields; }
            set { linkedFields = value; }
        }

        public override bool Marked
        {
            get { return marked; }
            set { marked = value; }
        }

        /// <summary>
        /// Set from task_type and unchanged when task_type is empty.
        /// </summary>
        public override bool Milestone
        {
            get { return milestone; }
            set { milestone = value; }
        }

        public override string Name
        {
            get { return name; }
            set { name = value; }
        }

        public override string Notes
        {
            get { return notes; }
            set { notes = value; }
        }

        /// <summary>
        /// Number1 to Number20 hold user numeric fields, with 0 when a field is missing.
        /// </summary>
        public override double Number1
        {
            get { return number1; }
            set { number1 = value; }
        }

        public override double Number2
        {
            get { return number2; }
            set { number2 = value; }
        }

        public override double Number3
        {
            get { return number3; }
            set { number3 = value; }
        }

        public override double Number4
        {
            get { return number4; }
            set { number4 = value; }
        }

        public override double Number5
        {
            get { return number5; }
            set { number5 = value; }
        }

        public override double Number6
        {
            get { return number6; }
            set { number6 = value; }
        }

        public override double Number7
        {
            get { return number7; }
            set { number7 = value; }
        }

        public override double Number8
        {
            get { return number8; }
            set { number8 = value; }
        }

        public override double Number9
        {
            get { return number9; }
            set { number9 = value; }
        }

        public override double Number10
        {
            get { return number10; }
            set { number10 = value; }
        }

        public override double Number11
        {
            get { return number11; }
            set { number11 = value; }
        }

        public override double Number12
        {
            get { return number12; }
            set { number12 = value; }
        }

        public override double Number13
        {
            get { return number13; }
            set { number13 = value; }
        }

        public override double Number14
        {
            get { return number14; }
            set { number14 = value; }
        }

        public override double Number15
        {
            get { return number15; }
            set { number15 = value; }
        }

        public override double Number16
        {
            get { return number16; }
            set { number16 = value; }
        }

        public override double Number17
        {
            get { return number17; }
            set { number17 = value; }
        }

        public override double Number18
        {
            get { return number18; }
            set { number18 = value; }
        }

        public override double Number19
        {
            get { return number19; }
            set { number19 = value; }
        }

        public override double Number20
        {
            get { return number20; }
            set { number20 = value; }
        }

        public override int OutlineLevel
        {
            get { return outlineLevel; }
            set { outlineLevel = value; }
        }

        /// <summary>
        /// Created on first read, so the getter never returns null. Copy shares this list with its
        /// copy.
        /// </summary>
        public override List<IBelrovelTask> OutlineChildren
        {
            get { if (this.outlineChildren == null) { this.outlineChildren = new List<IBelrovelTask>(); } return outlineChildren; }
            set { outlineChildren = value; }
        }

        public override string OutlineCode1
        {
            get { return outlineCode1; }
            set { outlineCode1 = value; }
        }

        public override string OutlineCode2
        {
            get { return outlineCode2; }
            set { outlineCode2 = value; }
        }

        public override string OutlineCode3
        {
            get { return outlineCode3; }
            set { outlineCode3 = value; }
        }

        public override string OutlineCode4
        {
            get { return outlineCode4; }
            set { outlineCode4 = value; }
        }

        public override string OutlineCode5
        {
            get { return outlineCode5; }
            set { outlineCode5 = value; }
        }

        public override string OutlineCode6
        {
            get { return outlineCode6; }
            set { outlineCode6 = value; }
        }

        public override string OutlineCode7
        {
            get { return outlineCode7; }
            set { outlineCode7 = value; }
        }

        public override string OutlineCode8
        {
            get { return outlineCode8; }
            set { outlineCode8 = value; }
        }

        public override string OutlineCode9
        {
            get { return outlineCode9; }
            set { outlineCode9 = value; }
        }

        public override string OutlineCode10
        {
            get { return outlineCode10; }
            set { outlineCode10 = value; }
        }

        public override string OutlineNumber
        {
            get { return outlineNumber; }
            set { outlineNumber = value; }
        }

        public override bool Overallocated
        {
            get { return overallocated; }
            set { overallocated = value; }
        }

        public override double OvertimeCost
        {
            get { return overtimeCost; }
            set { overtimeCost = value; }
        }

        public override double OvertimeWork
        {
            get { return overtimeWork; }
            set { overtimeWork = value; }
        }

        /// <summary>
        /// A fraction: (baseline work minus remaining work) divided by baseline work.
        /// </summary>
        public override double PercentComplete
        {
            get { return percentComplete; }
            set { percentComplete = value; }
        }

        /// <summary>
        /// A fraction: work divided by baseline work.
        /// </summary>
        public override double PercentWorkComplete
        {
            get { return percentWorkComplete; }
            set { percentWorkComplete = value; }
        }

        public override string Predecessors
        {
            get { return predecessors; }
            set { predecessors = value; }
        }

        public override DateTime PreleveledFinish
        {
            get { return preleveledFinish; }
            set { preleveledFinish = value; }
        }

        public override DateTime PreleveledStart
        {
            get { return preleveledStart; }
            set { preleveledStart = value; }
        }

        public override int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        /// <summary>
        /// The project's name, not its id.
        /// </summary>
        public override string Project
        {
            get { return project; }
            set { project = value; }
        }

        public override bool Recurring
        {
            get { return recurring; }
            set { recurring = value; }
        }

        public override double RegularWork
        {
            get { return regularWork; }
            set { regularWork = value; }
        }

        public override double RemainingCost
        {
            get { return remainingCost; }
            set { remainingCost = value; }
        }

        public override double RemainingDuration
        {
            get { return remainingDuration; }
            set { remainingDuration = value; }
        }

        public override double RemainingOvertimeCost
        {
            get { return remainingOvertimeCost; }
            set { remainingOvertimeCost = value; }
        }

        public override double RemainingOvertimeWork
        {
            get { return remainingOvertimeWork; }
            set { remainingOvertimeWork = value; }
        }

        public override double RemainingWork
        {
            get { return remainingWork; }
            set { remainingWork = value; }
        }

        public override string ResourceInitials
        {
            get { return resourceInitials; }
            set { resourceInitials = value; }
        }

        /// <summary>
        /// The joined names of the assigned resources, each followed by a space.
        /// </summary>
        public override string ResourceNames
        {
            get { return resourceNames; }
            set { resourceNames = value; }
        }

        /// <summary>
        /// Created on first read. Clear leaves it as it is, and Convert does not fill it.
        /// </summary>
        public override List<IResource> Resources
        {
            get { if (this.resources == null) { this.resources = new List<IResource>(); } return resources; }
            set { resources = value; }
        }

        public override bool ResponsePending
        {
            get { return responsePending; }
            set { responsePending = value; }
        }

        public override DateTime Resume
        {
            get { return resume; }
            set { resume = value; }
        }

        public override bool Rollup
        {
            get { return rollup; }
            set { rollup = value; }
        }

        /// <summary>
        /// The planned target start date from the row.
        /// </summary>
        public override DateTime Start
        {
            get { return start; }
            set { start = value; }
        }

        public override DateTime Start1
        {
            get { return start1; }
            set { start1 = value; }
        }

        public override DateTime Start2
        {
            get { return start2; }
            set { start2 = value; }
        }

        public override DateTime Start3
        {
            get { return start3; }
            set { start3 = value; }
        }

        public override DateTime Start4
        {
            get { return start4; }
            set { start4 = value; }
        }

        public override DateTime Start5
        {
            get { return start5; }
            set { start5 = value; }
        }

        public override DateTime Start6
        {
            get { return start6; }
            set { start6 = value; }
        }

        public override DateTime Start7
        {
            get { return start7; }
            set { start7 = value; }
        }

        public override DateTime Start8
        {
            get { return start8; }
            set { start8 = value; }
        }

        public override DateTime Start9
        {
            get { return start9; }
            set { start9 = value; }
        }

        public override DateTime Start10
        {
            get { return start10; }
            set { start10 = value; }
        }

        public override double StartSlack
        {
            get { return startSlack; }
            set { startSlack = value; }
        }

        public override double StartVariance
        {
            get { return startVariance; }
            set { startVariance = value; }
        }

        public override DateTime StatusDate
        {
            get { return statusDate; }
            set { statusDate = value; }
        }

        public override DateTime Stop
        {
            get { return stop; }
            set { stop = value; }
        }

        public override string Subproject
        {
            get { return subproject; }
            set { subproject = value; }
        }

        public override string Successors
        {
            get { return successors; }
            set { successors = value; }
        }

        /// <summary>
        /// True only for the tt_loe task type.
        /// </summary>
        public override bool Summary
        {
            get { return summary; }
            set { summary = value; }
        }

        /// <summary>
        /// The fixed label set by each successful pass through Convert. Clear leaves it as it is.
        /// </summary>
        public override string TaskProvider
        {
            get { return taskProvider; }
            set { taskProvider = value; }
        }

        /// <summary>
        /// Text1 to Text30 hold user text fields, with an empty string when a field is missing.
        /// </summary>
        public override string Text1
        {
            get { return text1; }
            set { text1 = value; }
        }

        public override string Text2
        {
            get { return text2; }
            set { text2 = value; }
        }

        public override string Text3
        {
            get { return text3; }
            set { text3 = value; }
        }

        public override string Text4
        {
            get { return text4; }
            set { text4 = value; }
        }

        public override string Text5
        {
            get { return text5; }
            set { text5 = value; }
        }

        public override string Text6
        {
            get { return text6; }
            set { text6 = value; }
        }

        public override string Text7
        {
            get { return text7; }
            set { text7 = value; }
        }

        public override string Text8
        {
            get { return text8; }
            set { text8 = value; }
        }

        public override string Text9
        {
            get { return text9; }
            set { text9 = value; }
        }

        public override string Text10
        {
            get { return text10; }
            set { text10 = value; }
        }

        public override string Text11
        {
            get { return text11; }
            set { text11 = value; }
        }

        public override string Text12
        {
            get { return text12; }
            set { text12 = value; }
        }

        public override string Text13
        {
            get { return text13; }
            set { text13 = value; }
        }

        public override string Text14
        {
            get { return text14; }
            set { text14 = value; }
        }

        public override string Text15
        {
            get { return text15; }
            set { text15 = value; }
        }

        public override string Text16
        {
            get { return text16; }
            set { text16 = value; }
        }

        public override string Text17
        {
            get { return text17; }
            set { text17 = value; }
        }

        public override string Text18
        {
            get { return text18; }
            set { text18 = value; }
        }

        public override string Text19
        {
            get { return text19; }
            set { text19 = value; }
        }

        public override string Text20
        {
            get { return text20; }
            set { text20 = value; }
        }

        public override string Text21
        {
            get { return text21; }
            set { text21 = value; }
        }

        public override string Text22
        {
            get { return text22; }
            set { text22 = value; }
        }

        public override string Text23
        {
            get { return text23; }
            set { text23 = value; }
        }

        public override string Text24
        {
            get { return text24; }
            set { text24 = value; }
        }

        public override string Text25
        {
            get { return text25; }
            set { text25 = value; }
        }

        public override string Text26
        {
            get { return text26; }
            set { text26 = value; }
        }

        public override string Text27
        {
            get { return text27; }
            set { text27 = value; }
        }

        public override string Text28
        {
            get { return text28; }
            set { text28 = value; }
        }

        public override string Text29
        {
            get { return text29; }
            set { text29 = value; }
        }

        public override string Text30
        {
            get { return text30; }
            set { text30 = value; }
        }

        /// <summary>
        /// In minutes; Critical was derived from it during Convert.
        /// </summary>
        public override double TotalSlack
        {
            get { return totalSlack; }
            set { totalSlack = value; }
        }

        /// <summary>
        /// Set only through this setter. Clear leaves it as it is.
        /// </summary>
        public override string UniqueQualifier
        {
            get { return uniqueQualifier; }
            set { uniqueQualifier = value; }
        }

        /// <summary>
        /// Of the form "ProjectId|task_id".
        /// </summary>
        public override string UniqueID
        {
            get { return uniqueID; }
            set { uniqueID = value; }
        }

        public override string UniqueIDPredecessors
        {
            get { return uniqueIDPredecessors; }
            set { uniqueIDPredecessors = value; }
        }

        public override string UniqueIDSuccessors
        {
            get { return uniqueIDSuccessors; }
            set { uniqueIDSuccessors = value; }
        }

        public override bool UpdateNeeded
        {
            get { return updateNeeded; }
            set { updateNeeded = value; }
        }

        /// <summary>
        /// Text of baseline cost minus actual cost, in the current culture's number format.
        /// </summary>
        public override string VAC
        {
            get { return vac; }
            set { vac = value; }
        }

        /// <summary>
        /// The WBS short name of the activity.
        /// </summary>
        public override string WBS
        {
            get { return wbs; }
            set { wbs = value; }
        }

        public override string WBSPredecessors
        {
            get { return wbsPredecessors; }
            set { wbsPredecessors = value; }
        }

        public override string WBSSuccessors
        {
            get { return wbsSuccessors; }
            set { wbsSuccessors = value; }
        }

        /// <summary>
        /// The actual work quantity from the earned-value lookup. It is the numerator of
        /// PercentWorkComplete.
        /// </summary>
        public override double Work
        {
            get { return work; }
            set { work = value; }
        }

        public override double WorkVariance
        {
            get { return workVariance; }
            set { workVariance = value; }
        }

        /// <summary>
        /// A shallow copy: lists, lookups, the baseline row and the event handler are shared by
        /// reference. Clearing children or resources on one task therefore changes the other task
        /// as well.
        /// </summary>
        public override IBelrovelTask Copy()
        {
            return this.MemberwiseClone() as IBelrovelTask;
        }

        /// <summary>
        /// Write-only, so a caller can replace or remove the progress handler before Convert but
        /// cannot read it back.
        /// </summary>
        public override EventHandler<SPACommon.Objects.TaskExtractionArgs> ExtractionUpdate
        {
            set { extractionUpdate = value; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Multiplies by 60, which turns hours into minutes, or days into hours before the
        /// DayDuration scaling.
        /// </summary>
        private double NormalizeDuration(double val)
        {
            return val * 60;
        }
        /// <summary>
        /// Resets the task's data fields to empty strings, zero, false or DateTime.MinValue. It
        /// leaves hadError, hadWarning, lastMessage, calendar, constraintDate, constraintDate2,
        /// statusDate, taskProvider, uniqueQualifier, resources, the three auto-properties and the
        /// constructor's lookups as they were.
        /// </summary>
        private void Clear()
        {
            this.active = true;
            this.manual = false;
            this.durationText = "";
            this.acwp = 0;
            this.actualDuration = 0;
            this.actualFinish = DateTime.MinValue;
            this.actualOvertimeCost = 0;
            this.actualOvertimeWork = 0;
            this.actualStart = DateTime.MinValue;
            this.actualWork = 0;
            this.baselineCost = 0;
            this.baselineDuration = 0;
            this.baselineDurationText = "";
            this.baselineDurationEstimated = false;
            this.baselineFinish = DateTime.MinValue;
            this.baselineStart = DateTime.MinValue;
            this.baselineWork = 0;
            this.bcwp = 0;
            this.bcws = 0;
            // Both constraint types go back to AsSoonAsPossible, not to default(ConstraintType).
            this.constraintType = ConstraintType.AsSoonAsPossible;
            this.constraintType2 = ConstraintType.AsSoonAsPossible;
            this.cost = 0;
            this.cost1 = 0;
            this.cost2 = 0;
            this.cost3 = 0;
            this.cost4 = 0;
            this.cost5 = 0;
            this.cost6 = 0;
            this.cost7 = 0;
            this.cost8 = 0;
            this.cost9 = 0;
            this.cost10 = 0;
            this.costVariance = 0;
            this.created = DateTime.MinValue;
            this.critical = false;
            this.date1 = DateTime.MinValue;
            this.date2 = DateTime.MinValue;
            this.date3 = DateTime.MinValue;
            this.date4 = DateTime.MinValue;
            this.date5 = DateTime.MinValue;
            this.date6 = DateTime.MinValue;
            this.date7 = DateTime.MinValue;
            this.date8 = DateTime.MinValue;
            this.date9 = DateTime.MinValue;
            this.date10 = DateTime.MinValue;
            this.deadline = "";
            this.duration = 0;
            this.duration1 = 0;
            this.duration2 = 0;
            this.duration3 = 0;
            this.duration4 = 0;
            this.duration5 = 0;
            this.duration6 = 0;
            this.duration7 = 0;
            this.duration8 = 0;
            this.duration9 = 0;
            this.duration10 = 0;
            this.durationEstimated1 = false;
            this.durationEstimated2 = false;
            this.durationEstimated3 = false;
            this.durationEstimated4 = false;
            this.durationEstimated5 = false;
            this.durationEstimated6 = false;
            this.durationEstimated7 = false;
            this.durationEstimated8 = false;
            this.durationEstimated9 = false;
            this.durationEstimated10 = false;
            this.durationVariance = 0;
            this.earlyFinish = DateTime.MinValue;
            this.earlyStart = DateTime.MinValue;
            this.effortDriven = false;
            this.estimated = false;
            this.externalTask = false;
            this.finish = DateTime.MinValue;
            this.finish1 = DateTime.MinValue;
            this.finish2 = DateTime.MinValue;
            this.finish3 = DateTime.MinValue;
            this.finish4 = DateTime.MinValue;
            this.finish5 = DateTime.MinValue;
            this.finish6 = DateTime.MinValue;
            this.finish7 = DateTime.MinValue;
            this.finish8 = DateTime.MinValue;
            this.finish9 = DateTime.MinValue;
            this.finish10 = DateTime.MinValue;
            this.finishSlack = 0;
            this.finishVariance = 0;
            this.fixedCost = 0;
            this.fixedCostAccrual = 0;
            this.flag1 = false;
            this.flag2 = false;
            this.flag3 = false;
            this.flag4 = false;
            this.flag5 = false;
            this.flag6 = false;
            this.flag7 = false;
            this.flag8 = false;
            this.flag9 = false;
            this.flag10 = false;
            this.flag11 = false;
            this.flag12 = false;
            this.flag13 = false;
            this.flag14 = false;
            this.flag15 = false;
            this.flag16 = false;
            this.flag17 = false;
            this.flag18 = false;
            this.flag19 = false;
            this.flag20 = false;
            this.freeSlack = 0;
            this.id = "";
            this.lateFinish = DateTime.MinValue;
            this.lateStart = DateTime.MinValue;
            this.levelIndividualAssignments = false;
            this.levelingCanSplit = false;
            this.levelingDelay = 0;
            this.linkedFields = false;
            this.marked = false;
            this.milestone = false;
            this.name = "";
            this.notes = "";
            this.number1 = 0;
            this.number2 = 0;
            this.number3 = 0;
            this.number4 = 0;
            this.number5 = 0;
            this.number6 = 0;
            this.number7 = 0;
            this.number8 = 0;
            this.number9 = 0;
            this.number10 = 0;
            this.number11 = 0;
            this.number12 = 0;
            this.number13 = 0;
            this.number14 = 0;
            this.number15 = 0;
            this.number16 = 0;
            this.number17 = 0;
            this.number18 = 0;
            this.number19 = 0;
            this.number20 = 0;
            this.outlineLevel = 0;
            // Goes through the property so a null list is created first. Clearing it in place also
            // empties the list held by any Copy of this task.
            this.OutlineChildren.Clear();
            this.outlineCode1 = "";
            this.outlineCode2 = "";
            this.outlineCode3 = "";
            this.outlineCode4 = "";
            this.outlineCode5 = "";
            this.outlineCode6 = "";
            this.outlineCode7 = "";
            this.outlineCode8 = "";
            this.outlineCode9 = "";
            this.outlineCode10 = "";
            this.outlineNumber = "";
            this.overallocated = false;
            this.overtimeCost = 0;
            this.overtimeWork = 0;
            this.percentComplete = 0;
            this.percentWorkComplete = 0;
            this.predecessors = "";
            this.preleveledFinish = DateTime.MinValue;
            this.preleveledStart = DateTime.MinValue;
            this.priority = 0;
            this.project = "";
            this.recurring = false;
            this.regularWork = 0;
            this.remainingCost = 0;
            this.remainingDuration = 0;
            this.remainingOvertimeCost = 0;
            this.remainingOvertimeWork = 0;
            this.remainingWork = 0;
            this.resourceInitials = "";
            // Emptying this field stops a later Convert from appending names to an earlier result.
            this.resourceNames = "";
            this.responsePending = false;
            this.resume = DateTime.MinValue;
            this.rollup = false;
            this.start = DateTime.MinValue;
            this.start1 = DateTime.MinValue;
            this.start2 = DateTime.MinValue;
            this.start3 = DateTime.MinValue;
            this.start4 = DateTime.MinValue;
            this.start5 = DateTime.MinValue;
            this.start6 = DateTime.MinValue;
            this.start7 = DateTime.MinValue;
            this.start8 = DateTime.MinValue;
            this.start9 = DateTime.MinValue;
            this.start10 = DateTime.MinValue;
            this.startSlack = 0;
            this.startVariance = 0;
            this.stop = DateTime.MinValue;
            this.subproject = "";
            this.successors = "";
            this.summary = false;
            this.text1 = "";
            this.text2 = "";
            this.text3 = "";
            this.text4 = "";
            this.text5 = "";
            this.text6 = "";
            this.text7 = "";
            this.text8 = "";
            this.text9 = "";
            this.text10 = "";
            this.text11 = "";
            this.text12 = "";
            this.text13 = "";
            this.text14 = "";
            this.text15 = "";
            this.text16 = "";
            this.text17 = "";
            this.text18 = "";
            this.text19 = "";
            this.text20 = "";
            this.text21 = "";
            this.text22 = "";
            this.text23 = "";
            this.text24 = "";
            this.text25 = "";
            this.text26 = "";
            this.text27 = "";
            this.text28 = "";
            this.text29 = "";
            this.text30 = "";
            this.totalSlack = 0;
            this.uniqueID = "";
            this.uniqueIDPredecessors = "";
            this.uniqueIDSuccessors = "";
            this.updateNeeded = false;
            this.vac = "";
            this.warning = false;
            this.wbs = "";
            this.wbsPredecessors = "";
            this.wbsSuccessors = "";
            this.work = 0;
            this.workVariance = 0;
            this.baselineDurationText = "";
            this.baselineFinishText = "";
            this.baselineStartText = "";
            this.finishText = "";
            this.scheduledDuration = "";
            this.scheduledStart = DateTime.MinValue;
            this.scheduledFinish = DateTime.MinValue;
            this.startText = "";
        }

        /// <summary>
        /// These text fields are never filled by Convert. They keep what a caller sets, and start
        /// and reset as empty strings.
        /// </summary>
        public override string BaselineDurationText
        {
            get { return this.baselineDurationText; }
            set { this.baselineDurationText = value; }
        }

        public override string BaselineFinishText
        {
            get { return this.baselineFinishText; }
            set { this.baselineFinishText = value; }
        }

        public override string BaselineStartText
        {
            get { return this.baselineStartText; }
            set { this.baselineStartText = value; }
        }

        public override string FinishText
        {
            get { return this.finishText; }
            set { this.finishText = value; }
        }

        public override bool Warning
        {
            get { return this.warning; }
            set { this.warning = value; }
        }

        /// <summary>
        /// The scheduled values are only set through their setters; Clear returns them to an empty
        /// string and DateTime.MinValue.
        /// </summary>
        public override string ScheduledDuration
        {
            get { return this.scheduledDuration; }
            set { this.scheduledDuration = value; }
        }

        public override DateTime ScheduledStart
        {
            get { return this.scheduledStart; }
            set { this.scheduledStart = value; }
        }

        public override DateTime ScheduledFinish
        {
            get { return this.scheduledFinish; }
            set { this.scheduledFinish = value; }
        }

        public override string StartText
        {
            get { return this.startText; }
            set { this.startText = value; }
        }

        /// <summary>
        /// These auto-properties are outside both Convert and Clear, so a value set here persists
        /// through Initialize and is carried into any Copy.
        /// </summary>
        public override double BestCaseDuration { get; set; }

        public override double WorstCaseDuration { get; set; }

        public override double MostLikelyCaseDuration { get; set; }

        #endregion
    }
}
