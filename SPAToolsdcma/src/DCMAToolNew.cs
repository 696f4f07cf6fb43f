/*
 * Runs a schedule quality assessment of one project against fourteen numbered checks and exposes
 * the flagged tasks, counts and scores. Calculate first loads the project information and tasks
 * through a TaskAbstracter and, when LOE tasks come from a filter, collects their IDs. It then
 * resolves the end of the detail period and clears all results of the previous run. Next it passes
 * each eligible task through every action in Calculations_Process, in array order; those actions
 * fill the per-check dictionaries and counters. The Calculations_Finalize actions then turn those
 * counts into percentages and ratios, and CreateCPLITask may drive Microsoft Project through COM
 * interop to measure the critical path with a temporary task. All results live in instance fields
 * that each Calculate overwrites.
 */
using SPACommon;
using SPACommon.Objects;
using SPAInternal;
using SPAInternal.Objects;
using pculib;
using Microsoft.Office.Interop.MSProject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SPA.Tools.dcma
{
    public class DCMAToolNew
    {
        #region Public Interface

        /// <summary>
        /// Holds only the stage base value (0, 10, 20, 80 or 90). The per-task share reported
        /// during the analysis loop is added on top when reporting and is never stored here.
        /// </summary>
        public int CalculationProgress { get; private set; }

        #endregion

        #region Data Members

        /// <summary>
        /// Per-task checks, run in this order for each task before the next task starts.
        /// ProcessTask_Pt11_MissedTasks sits after ProcessTask_Pt14_BaselineExecutionIndex because
        /// it reads tasksBaselinedAsComplete, which the Pt14 step fills for that same task.
        /// </summary>
        private readonly Action<IBelrovelTask>[] Calculations_Process;
        /// <summary>
        /// Run once after every task has been processed. Each entry reads only collected counts and
        /// writes its own scores, so their relative order does not change any result.
        /// </summary>
        private readonly Action[] Calculations_Finalize;

        private BackgroundWorkerEx worker;
        private DCMASettings settings;
        private ProjectInformation projectInfo;
        /// <summary>
        /// Latest baseline start that still counts as inside the detail period for the
        /// high-duration check; set in Calculate before the task loop.
        /// </summary>
        private DateTime detailFinish;
        /// <summary>
        /// Latest early finish among the tasks picked by ProcessTask_Pt13_CriticalPathLengthIndex.
        /// It stays DateTime.MinValue when none qualify, and it is both the status-date test before
        /// CPLI and the target finish in CreateCPLITask.
        /// </summary>
        private DateTime criticalEndDate;
        /// <summary>
        /// Starts each run at 0 and only ever decreases, so it ends as 0 or as the most negative
        /// total slack seen among the Pt13 tasks.
        /// </summary>
        private double minimumValueTotalFloat;

        private readonly List<string> messages = new List<string>();

        /// <summary>
        /// Unique IDs returned by the LOE filter; IsLOETask consults it only when the LOE mapping
        /// is TaskFilter.
        /// </summary>
        private readonly HashSet<string> tasksLOE = new HashSet<string>();
        /// <summary>
        /// Every result dictionary is keyed by UniqueID and written through the indexer, so a
        /// repeated UniqueID replaces the earlier entry instead of throwing, and each set holds a
        /// task at most once.
        /// </summary>
        private readonly Dictionary<string, IBelrovelTask> tasksTotal = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksIncomplete = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksComplete = new Dictionary<string, IBelrovelTask>();

        private readonly Dictionary<string, IBelrovelTask> tasksLead = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksLag = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksHardConstraint = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksHighDuration = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksHighFloat = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksBaselinedAsComplete = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksInvalidActualDates = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksInvalidForecastDates = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksMissed = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksMissingLogic = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksMissingBaseline = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksNegativeFloat = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksNoAssignedResources = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksTraditionalBEI = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksRevisedBEI = new Dictionary<string, IBelrovelTask>();
        private readonly Dictionary<string, IBelrovelTask> tasksRelType = new Dictionary<string, IBelrovelTask>();

        /// <summary>
        /// These constraint counters increase once per processed task occurrence, while
        /// tasksHardConstraint holds each UniqueID once; the two agree as long as UniqueIDs are not
        /// repeated.
        /// </summary>
        private int mfoTasks;
        private int msoTasks;
        private int snltTasks;
        private int fnltTasks;
        /// <summary>
        /// Link counters: one increment per comma-separated predecessor entry of an incomplete
        /// total task, summed in the finalize steps as the total link count.
        /// </summary>
        private int fsCount;
        private int ffCount;
        private int ssCount;
        private int sfCount;

        #endregion

        #region Calculation Methods

        /// <summary>
        /// Only wires the per-task and finalize arrays; no project data is read until Calculate.
        /// </summary>
        public DCMAToolNew()
        {
            Calculations_Process = new Action<IBelrovelTask>[]
                {
                    this.ProcessTask_Preliminary,
                    this.ProcessTask_Pt1_Logic,
                    this.ProcessTask_Pt2_Leads,
                    this.ProcessTask_Pt3_Lags,
                    this.ProcessTask_Pt4_RelationshipTypes,
                    this.ProcessTask_Pt5_HardConstraints,
                    this.ProcessTask_Pt6_HighFloat,
                    this.ProcessTask_Pt7_NegativeFloat,
                    this.ProcessTask_Pt8_HighDuration,
                    this.ProcessTask_Pt9_InvalidDates,
                    this.ProcessTask_Pt10_Resources,
                    this.ProcessTask_Pt12_CriticalPathTest,
                    this.ProcessTask_Pt13_CriticalPathLengthIndex,
                    this.ProcessTask_Pt14_BaselineExecutionIndex,
                    this.ProcessTask_Pt11_MissedTasks,
                };

            Calculations_Finalize = new Action[]
                {
                    this.Finalize_Pt1_Logic,
                    this.Finalize_Pt2_Leads,
                    this.Finalize_Pt3_Lags,
                    this.Finalize_Pt4_RelationshipTypes,
                    this.Finalize_Pt5_HardConstraints,
                    this.Finalize_Pt6_HighFloat,
                    this.Finalize_Pt7_NegativeFloat,
                    this.Finalize_Pt8_HighDuration,
                    this.Finalize_Pt9_InvalidDates,
                    this.Finalize_Pt10_Resources,
                    this.Finalize_Pt12_CriticalPathTest,
                    this.Finalize_Pt13_CriticalPathLengthIndex,
                    this.Finalize_Pt14_BaselineExecutionIndex,
                    this.Finalize_Pt11_MissedTasks,
                };
        }

        /// <summary>
        /// Returns false when settings are null, extraction fails, the project has no status date,
        /// or the worker asks to cancel; LastError is set only for the first two. Returns true once
        /// scoring finishes, even when CPLI could not be computed, in which case CPLIErrorText
        /// explains why.
        /// </summary>
        public bool Calculate(DCMASettings settings, BackgroundWorkerEx worker)
        {
            if (settings == null)
            {
                this.LastError = "Unable to load project settings.  Settings were not defined.";
                return false;
            }

            this.settings = settings;
            this.worker = worker;

            // === Get project information===
            this.CalculationProgress = 0;
            this.UpdateProgress(this.CalculationProgress, "Retrieving Project Information");

            List<IBelrovelTask> tasks;

            TaskAbstracter tasksAbstracter = new TaskAbstracter();

            // Project information must be loaded first, because BuildFilteredLOETaskList,
            // TaskValueMatches and every date and day-length check read projectInfo.
            if (!ExtractProjectInformation(tasksAbstracter))
            {
                return false;
            }

            if (!ExtractProjectTasks(tasksAbstracter, out tasks))
            {
                return false;
            }

            // Cleared unconditionally so that mapping modes other than TaskFilter never see IDs
            // left from an earlier run.
            this.ClearFilteredLOETaskList();

            if (settings.LOEMappingRelationship == MappingRelationship.TaskFilter)
            {
                this.BuildFilteredLOETaskList();
            }

            this.CalculationProgress = 10;

            this.UpdateProgress(this.CalculationProgress);

            // Any planning period other than the two cases below keeps this settings date.
            // NoPlanningPeriod uses DateTime.MaxValue so every baseline start passes the
            // detail-period test; SixMonthsFromStatus adds six calendar months to the status date.
            this.detailFinish = this.settings.DetailPeriodEndDate;

            switch (this.settings.PlanningPeriod)
            {
                case DetailPlanningPeriod.NoPlanningPeriod:
                    this.detailFinish = DateTime.MaxValue;
                    break;

                case DetailPlanningPeriod.SixMonthsFromStatus:
                    this.detailFinish = this.projectInfo.StatusDate.AddMonths(6);
                    break;
            }

            this.CalculationProgress = 20;
            this.UpdateProgress(this.CalculationProgress);

            int analyzedTaskCount = 0;
            int progressAmount = 0;

            // The sets, counters, dates, CPLI state and messages of an earlier run are cleared
            // before each run.
            this.ResetCalculatedValues();

            // Cancellation is checked before each task, so a cancelled run returns false with
            // LastError null and with result collections only partly filled.
            foreach (IBelrovelTask task in tasks)
            {
                if (worker != null
                    && worker.CancellationPending)
                {
                    return false;
                }

                // Null tasks and tasks with a non-empty Subproject value are skipped entirely yet
                // still count in tasks.Count, so the reported progress can stay below 80 when some
                // are skipped.
                if (task != null && task.Subproject.Length <= 0)
                {
                    analyzedTaskCount++;
                    // Maps the analysed share onto the 20 to 80 band; with 200 tasks, the 50th
                    // analysed gives 60 * 0.25 = 15, reported as 35.
                    progressAmount = (int)(60f * ((float)analyzedTaskCount / tasks.Count));

                    this.UpdateProgress(this.CalculationProgress + progressAmount, String.Format(@"Analyzing tasks: {0} tasks analyzed so far.", analyzedTaskCount));

                    foreach (Action<IBelrovelTask> calc_proc in Calculations_Process)
                    {
                        calc_proc(task);
                    }
                }
            }

            // With no total tasks, the finalize steps divide floats by zero, which yields NaN or
            // infinity in the scores rather than an exception.
            if (this.TotalTaskCount == 0)
            {
                this.messages.Add("No tasks meet the total task criteria." +
                    "  A total task is a task that is not a summary, not an LOE task" +
                    " and has a baseline duration greater than 0.  Most of the points in this assessment rely on the fact that there are some total tasks.  " +
                    "The assessment below is likely invalid.");
            }

            this.CalculationProgress = 80;
            this.UpdateProgress(this.CalculationProgress, "Analysis completed, computing results.");

            // Calculations and finalization
            float percentMissingBaseline = (float)this.tasksMissingBaseline.Count / TotalTaskCount * 100f;

            if (percentMissingBaseline > 0)
            {
                this.messages.Add(this.tasksMissingBaseline.Count + " tasks (" + percentMissingBaseline.ToString(@"f1")
                    + @"% of Total Tasks) were missing a baseline finish value required for correct calculation of some of the metrics.  The Planned dates were used instead. Where baseline values are missing, the results are not valid.<p>Recommendation: Save a baseline and run the tool again.");
            }

            this.CalculationProgress = 90;

            this.UpdateProgress(this.CalculationProgress, "Tallying scores");

            // Scores are computed before the CPLI step so they are available even when that step
            // is skipped or fails.
            foreach (Action calc in this.Calculations_Finalize)
            {
                calc();
            }

            // This task wouldn't make sense if there was no forecasted finish
            if (this.projectInfo.StatusDate > this.criticalEndDate)
            {
                // When no task qualified in Pt13, criticalEndDate is still DateTime.MinValue, so
                // any real status date takes this branch and CPLI is never attempted.
                String invalidCriticalEndDateMessage = @"Status date cannot be greater than the last end date.";
                Globals.Log.WriteLogLine(LogType.Error, invalidCriticalEndDateMessage);
                this.CPLIErrorText = invalidCriticalEndDateMessage;
                return true;
            }

            // try to create the CPLI task, or tell the user why we couldn't
            if (!this.CreateCPLITask(this.CalculationProgress))
            {
                // Set whenever CreateCPLITask returns false, which covers AutoCalculateCPLI being
                // off, a task provider outside the two accepted ids, and a read-only project, not
                // only failed task creation.
                this.CPLIErrorText = @"For this calculation, Belrovel Project Analyzer needs to direct your Project Management Platform to create a new task. That operation was not successful. &nbsp;This is typically caused when the file is read-only or you do not have permission to add a task.  To correct the problem, please make sure that Belrovel has the ability to modify the selected schedule.";
                Globals.Log.WriteLogLine(LogType.Info, "CPLI auto calculation was off because we could not create the CPLI task.");
            }

            return true;
        }

        #endregion

        #region Private Worker Methods

        /// <summary>
        /// Loads the information for the single configured project item and requires a status date,
        /// since every date-based check compares against it.
        /// </summary>
        private bool ExtractProjectInformation(TaskAbstracter tasksAbstracter)
        {
            // === Retrieve a list of the project information for the selected Project Set ===
            var projectInformations = tasksAbstracter.GetProjectInformation(settings.ProjectItem);
            if (projectInformations != null)
            {
                // Only the first entry is used, matching the single ProjectSetItem the whole run
                // works on.
                this.projectInfo = projectInformations.Values.FirstOrDefault();
            }
            else
            {
                this.LastError = @"Unable to load project information.";
                return false;
            }

            // === Validate we got a status date
            if (this.projectInfo.StatusDate == DateTime.MinValue)
            {
                // This message remains readable through Messages after the false return, because
                // ResetCalculatedValues runs only later in Calculate; LastError is not set on this
                // path.
                messages.Add(@"The project does not have a status date, so the 14 Point Assessment would not be valid.<p>Recommendation: " +
                                @"set the status date (in Project Properties) and run the tool again.");

                return false;
            }

            return true;
        }

        /// <summary>
        /// Extracts the tasks of the configured project item; on failure the out list stays null
        /// and LastError holds the abstracter's errors.
        /// </summary>
        private bool ExtractProjectTasks(TaskAbstracter tasksAbstracter, out List<IBelrovelTask> tasks)
        {
            tasks = null;

            // === Retrieve a list of tasks from the Task Abstracter ===
            tasksAbstracter.TaskExtractionEvent += TaskExtractionUpdate;

            Dictionary<ExtractedTaskInformation, List<IBelrovelTask>> taskExtractedInfo = new Dictionary<ExtractedTaskInformation, List<IBelrovelTask>>();

            Dictionary<string, ProjectInformation> projectInformation = new Dictionary<string, ProjectInformation>();

            bool result = tasksAbstracter.ExtractTasks(taskExtractedInfo, projectInformation,
                new List<ProjectSetItem> { settings.ProjectItem });

            if (result)
            {
                // Takes the first list only, because exactly one project item was requested above.
                tasks = taskExtractedInfo.Values.FirstOrDefault();
            }
            else
            {
                // All abstracter errors are joined into one space-separated LastError string.
                this.LastError = String.Join(" ", tasksAbstracter.ErrorList.ToArray());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Asks the task provider that matches the project's provider id for the field value; a
        /// null value never matches.
        /// </summary>
        private bool TaskValueMatches(IBelrovelTask task, CriteriaFieldDefinition field, string value)
        {
            ITaskProvider taskProvider = TaskProviderPluginManager.Instance.GetTaskProviderById(this.projectInfo.TaskProvider.Id);
            Object objValue = taskProvider.GetFieldValue(field, task);

            if (objValue == null)
            {
                return false;
            }

            // Normal text, just get a regular comparison
            if (field.InputType == CriteriaInputType.CheckBox)
            {
                // For check-box fields the value argument is ignored and the field's own text is
                // parsed, so "True" matches and "False" does not; Boolean.Parse throws
                // FormatException on any other text.
                return Boolean.Parse(objValue.ToString());
            }
            else if (objValue.ToString() == value)
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Helper Methods

        private void UpdateProgress(int progress)
        {
            this.UpdateProgress(progress, null);
        }

        /// <summary>
        /// Does nothing when no worker was supplied, so Calculate can run without a background
        /// worker.
        /// </summary>
        private void UpdateProgress(int progress, string info)
        {
            if (this.worker != null)
            {
                this.worker.ReportProgress(progress, info);
            }
        }

        #endregion

        #region TaskExtractorEvent Handlers

        /// <summary>
        /// Reports stage 0 with the extractor's status text, and only for events flagged as an
        /// extracted task.
        /// </summary>
        private void TaskExtractionUpdate(object sender, TaskExtractionArgs e)
        {
            if (e.TaskExtracted)
            {
                this.UpdateProgress(0, e.StatusText);
            }
        }

        #endregion

        #region Task Filtering Methods

        private void ClearFilteredLOETaskList()
        {
            this.tasksLOE.Clear();
        }

        /// <summary>
        /// Runs the named LOE filter against the first file of the project item and keeps only the
        /// returned unique IDs, replacing any earlier set.
        /// </summary>
        private void BuildFilteredLOETaskList()
        {
            ITaskProvider taskProvider = TaskProviderPluginManager.Instance.GetTaskProviderById(this.projectInfo.TaskProvider.Id);

            List<String> ids = taskProvider.RunFilter(this.settings.ProjectItem.ProjectFiles.FirstOrDefault().CreateProjectItemData(), this.settings.LOEFilterName)
                        .Select(p => p.UniqueID)
                        .ToList();

            this.tasksLOE.Clear();
            foreach (String taskId in ids)
            {
                this.tasksLOE.Add(taskId);
            }
        }

        /// <summary>
        /// Decides LOE status by mapping mode: None makes no task LOE, TaskFilter looks the
        /// UniqueID up in tasksLOE, and every other mode compares the configured field with the
        /// configured value.
        /// </summary>
        private Boolean IsLOETask(IBelrovelTask task)
        {
            switch (settings.LOEMappingRelationship)
            {
                case MappingRelationship.None:
                    // If none was selected for a mapping relationship then no tasks would be LOE.
                    return false;

                case MappingRelationship.TaskFilter:
                    if (this.tasksLOE.Contains(task.UniqueID))
                    {
                        return true;
                    }

                    return false;

                default:
                    // We need to see if the field in the task matches the required value
                    return this.TaskValueMatches(task, settings.LOEFieldDefinition, settings.LOEFieldValue);
            }
        }

        #endregion

        #region Task Vetting Methods

        /// <summary>
        /// A total task is neither a summary nor LOE and has a positive baseline duration; a task
        /// with BaselineDuration 0 is excluded from every check that requires a total task.
        /// </summary>
        private Boolean IsTotalTask(IBelrovelTask task)
        {
            Boolean isSummaryTask = task.Summary;
            Boolean isLOE = this.IsLOETask(task);

            if (!isSummaryTask
                && !isLOE
                && task.BaselineDuration > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Complete and incomplete split total tasks on whether ActualFinish is set, so the two
        /// sets never overlap and TotalTaskCount always equals tasksTotal.Count.
        /// </summary>
        private Boolean IsCompleteTask(IBelrovelTask task)
        {
            if (this.IsTotalTask(task)
                && task.ActualFinish != DateTime.MinValue)
            {
                return true;
            }

            return false;
        }

        private Boolean IsIncompleteTask(IBelrovelTask task)
        {
            if (this.IsTotalTask(task)
                && task.ActualFinish == DateTime.MinValue)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the constraint that counts as hard, or null. MustFinishOn and MustStartOn on the
        /// primary constraint always count; StartNoLaterThan and FinishNoLaterThan count unless
        /// IgnoreConstraints is set, and in that case null is returned without consulting
        /// ConstraintType2.
        /// </summary>
        private ConstraintType? GetHardConstraint(IBelrovelTask task)
        {
            switch (task.ConstraintType)
            {
                case ConstraintType.MustFinishOn:
                    return ConstraintType.MustFinishOn;

                case ConstraintType.MustStartOn:
                    return ConstraintType.MustStartOn;

                case ConstraintType.StartNoLaterThan:
                    return this.settings.IgnoreConstraints
                        ? default(ConstraintType?)
                        : ConstraintType.StartNoLaterThan;

                case ConstraintType.FinishNoLaterThan:
                    return this.settings.IgnoreConstraints
                        ? default(ConstraintType?)
                        : ConstraintType.FinishNoLaterThan;

                default:
                    // Reached only when the primary constraint is none of the four. Here
                    // IgnoreConstraints is not consulted, so a secondary FinishNoLaterThan is
                    // still reported as hard when constraints are ignored.
                    switch (task.ConstraintType2)
                    {
                        case ConstraintType.MustFinishOn:
                            return ConstraintType.MustFinishOn;

                        case ConstraintType.MustStartOn:
                            return ConstraintType.MustStartOn;

                        case ConstraintType.StartNoLaterThan:
                            return ConstraintType.StartNoLaterThan;

                        case ConstraintType.FinishNoLaterThan:
                            return ConstraintType.FinishNoLaterThan;
                    }

                    return default(ConstraintType?);
            }
        }

        #endregion

        #region Result Accessor Properties and Methods

        /// <summary>
        /// These accessors hand out the live dictionaries, so a caller that keeps one sees it
        /// emptied and refilled by the next Calculate.
        /// </summary>
        public Dictionary<string, IBelrovelTask> GetTotalTasks()
        {
            return this.tasksTotal;
        }

        public Dictionary<string, IBelrovelTask> GetCompleteTasks()
        {
            return this.tasksComplete;
        }

        public Dictionary<string, IBelrovelTask> GetIncompleteTasks()
        {
            return this.tasksIncomplete;
        }

        public Dictionary<string, IBelrovelTask> GetHardConstraintTasks()
        {
            return this.tasksHardConstraint;
        }

        public Dictionary<string, IBelrovelTask> GetHaveLeadTasks()
        {
            return this.tasksLead;
        }

        public Dictionary<string, IBelrovelTask> GetHaveLagTasks()
        {
            return this.tasksLag;
        }

        public Dictionary<string, IBelrovelTask> GetHighDurationTasks()
        {
            return this.tasksHighDuration;
        }

        public Dictionary<string, IBelrovelTask> GetHighFloatTasks()
        {
            return this.tasksHighFloat;
        }

        public Dictionary<string, IBelrovelTask> GetBasedlinedAsCompleteTasks()
        {
            return this.tasksBaselinedAsComplete;
        }

        public Dictionary<string, IBelrovelTask> GetInvalidActualDateTasks()
        {
            return this.tasksInvalidActualDates;
        }

        public Dictionary<string, IBelrovelTask> GetInvalidForecastDateTasks()
        {
            return this.tasksInvalidForecastDates;
        }

        public Dictionary<string, IBelrovelTask> GetMissedTasks()
        {
            return this.tasksMissed;
        }

        public Dictionary<string, IBelrovelTask> GetMissingLogicTasks()
        {
            return this.tasksMissingLogic;
        }

        public Dictionary<string, IBelrovelTask> GetMissingBaselineTasks()
        {
            return this.tasksMissingBaseline;
        }

        public Dictionary<string, IBelrovelTask> GetNegativeFloatTasks()
        {
            return this.tasksNegativeFloat;
        }

        public Dictionary<string, IBelrovelTask> GetNoAssignedResourcesTasks()
        {
            return this.tasksNoAssignedResources;
        }

        public Dictionary<string, IBelrovelTask> GetTraditionalBEITasks()
        {
            return this.tasksTraditionalBEI;
        }

        public Dictionary<string, IBelrovelTask> GetRevisedBEITasks()
        {
            return this.tasksRevisedBEI;
        }

        public Dictionary<string, IBelrovelTask> GetRelTypeTasks()
        {
            return this.tasksRelType;
        }

        /// <summary>
        /// Counts are keyed by the two-letter link type; any other string, including lowercase,
        /// returns 0.
        /// </summary>
        public int GetLinkCountByType(string type)
        {
            switch (type)
            {
                case "FS":
                    return this.fsCount;

                case "FF":
                    return this.ffCount;

                case "SS":
                    return this.ssCount;

                case "SF":
                    return this.sfCount;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// Returns the per-type tally from Pt5; constraint types other than the four hard ones
        /// return 0.
        /// </summary>
        public int GetConstraintCountByType(ConstraintType type)
        {
            switch (type)
            {
                case ConstraintType.MustFinishOn:
                    return this.mfoTasks;

                case ConstraintType.MustStartOn:
                    return this.msoTasks;

                case ConstraintType.StartNoLaterThan:
                    return this.snltTasks;

                case ConstraintType.FinishNoLaterThan:
                    return this.fnltTasks;

                default:
                    return 0;
            }
        }


        public string LastError { get; private set; }

        public string CPLIErrorText { get; private set; }
        public float CPLIScore { get; private set; }
        public float CPLIFloat { get; private set; }

        public float CPLIFloatInDays
        {
            get
            {
                // Treats 60 * DayDuration as one working day; with DayDuration 8 and CPLIFloat
                // -960 this gives -2, and a zero DayDuration gives 0 instead of dividing.
                return this.projectInfo.DayDuration != 0 ? this.CPLIFloat / (float)(60 * this.projectInfo.DayDuration) : 0;
            }
        }

        public float CPLILength { get; private set; }


        public float CPLILengthInDays
        {
            get
            {
                return this.projectInfo.DayDuration != 0 ? this.CPLILength / (float)(60 * this.projectInfo.DayDuration) : 0;
            }
        }

        /// <summary>
        /// Returns the live list, which the next ResetCalculatedValues clears.
        /// </summary>
        public List<String> Messages
        {
            get
            {
                return this.messages;
            }
        }

        /// <summary>
        /// Counts the tasks that the Pt14 step treats as due by baseline for the revised BEI
        /// denominator; held as a float so the final division needs no cast.
        /// </summary>
        public float BEIBaselineCount { get; private set; }

        public int TotalLinks { get; private set; }
        public float FSScore { get; private set; }
        public float FFScore { get; private set; }
        public float SFScore { get; private set; }
        public float SSScore { get; private set; }
        public float FFSSScore { get; private set; }

        /// <summary>
        /// Derived from the two disjoint sets rather than stored, so it is valid only after the
        /// task loop has run.
        /// </summary>
        public int TotalTaskCount
        {
            get
            {
                return this.CompleteTaskCount + this.IncompleteTaskCount;
            }
        }

        public int CompleteTaskCount
        {
            get
            {
                return this.tasksComplete.Count;
            }
        }

        public int IncompleteTaskCount
        {
            get
            {
                return this.tasksIncomplete.Count;
            }
        }

        public int RelTypeTaskCount
        {
            get
            {
                return this.tasksRelType.Count;
            }
        }

        public int HardConstraintCount
        {
            get
            {
                return this.tasksHardConstraint.Count;
            }
        }

        public float HardConstraintScore { get; private set; }

        public int TotalLagCount { get; private set; }

        public int HaveLagCount
        {
            get
            {
                return this.tasksLag.Count;
            }
        }

        public float HaveLagScore { get; private set; }

        public int TotalLeadCount { get; private set; }

        public int HaveLeadCount
        {
            get
            {
                return this.tasksLead.Count;
            }
        }

        public float HaveLeadScore { get; private set; }

        public int HighDurationCount
        {
            get
            {
                return this.tasksHighDuration.Count;
            }
        }

        public float HighDurationScore { get; private set; }

        public int HighFloatCount
        {
            get
            {
                return this.tasksHighFloat.Count;
            }
        }

        public float HighFloatScore { get; private set; }

        public int BaselinedAsCompleteCount
        {
            get
            {
                return this.tasksBaselinedAsComplete.Count;
            }
        }

        public int InvalidActualDatesCount
        {
            get
            {
                return this.tasksInvalidActualDates.Count;
            }
        }

        public float InvalidActualDatesScore { get; private set; }

        public int InvalidForecastDatesCount
        {
            get
            {
                return this.tasksInvalidForecastDates.Count;
            }
        }

        public float InvalidForecastDatesScore { get; private set; }

        public int MissedTasksCount
        {
            get
            {
                return this.tasksMissed.Count;
            }
        }

        public float MissedTasksScore { get; private set; }

        public int MissingLogicCount
        {
            get
            {
                return this.tasksMissingLogic.Count;
            }
        }

        public float MissingLogicScore { get; private set; }

        public int MissingBaselineCount
        {
            get
            {
                return this.tasksMissingBaseline.Count;
            }
        }

        public int NegativeFloatCount
        {
            get
            {
                return this.tasksNegativeFloat.Count;
            }
        }

        public float NegativeFloatScore { get; private set; }

        public int NoAssignedResourcesCount
        {
            get
            {
                return this.tasksNoAssignedResources.Count;
            }
        }

        public float NoAssignedResourcesScore { get; private set; }

        public int TraditionalBEICount
        {
            get
            {
                return this.tasksTraditionalBEI.Count;
            }
        }

        public float TraditionalBEIScore { get; private set; }

        public int RevisedBEICount
        {
            get
            {
                return this.tasksRevisedBEI.Count;
            }
        }

        public float RevisedBEIScore { get; private set; }

        /// <summary>
        /// Set together with criticalEndDate in Pt13 to the latest early finish found and the task
        /// that holds it.
        /// </summary>
        public DateTime LatestFinish { get; private set; }

        public IBelrovelTask LatestFinishTask { get; private set; }

        #endregion

        #region Resetting/Default Methods

        /// <summary>
        /// Called after extraction succeeds, so it never clears messages added during extraction of
        /// the same run. It leaves tasksLOE and detailFinish alone, because Calculate sets both
        /// before this call.
        /// </summary>
        private void ResetCalculatedValues()
        {
            this.LastError = null;

            this.BEIBaselineCount = 0;

            this.TotalLinks = 0;
            this.FSScore = 0;
            this.fsCount = 0;
            this.FFScore = 0;
            this.ffCount = 0;
            this.SSScore = 0;
            this.ssCount = 0;
            this.SFScore = 0;
            this.sfCount = 0;

            this.FFSSScore = 0;

            this.tasksHardConstraint.Clear();
            this.HardConstraintScore = 0;
            this.msoTasks = 0;
            this.mfoTasks = 0;
            this.fnltTasks = 0;
            this.snltTasks = 0;

            this.tasksLag.Clear();
            this.HaveLagScore = 0;
            this.TotalLagCount = 0;

            this.tasksLead.Clear();
            this.HaveLeadScore = 0;
            this.TotalLeadCount = 0;

            this.tasksHighDuration.Clear();
            this.HighDurationScore = 0;

            this.tasksHighFloat.Clear();
            this.HighFloatScore = 0;

            this.tasksBaselinedAsComplete.Clear();

            this.tasksInvalidActualDates.Clear();
            this.InvalidActualDatesScore = 0;

            this.tasksInvalidForecastDates.Clear();
            this.InvalidForecastDatesScore = 0;

            this.tasksMissed.Clear();
            this.MissedTasksScore = 0;

            this.tasksMissingLogic.Clear();
            this.MissingLogicScore = 0;

            this.tasksMissingBaseline.Clear();

            this.tasksNegativeFloat.Clear();
            this.NegativeFloatScore = 0;

            this.tasksNoAssignedResources.Clear();
            this.NoAssignedResourcesScore = 0;

            this.tasksTraditionalBEI.Clear();
            this.TraditionalBEIScore = 0;

            this.tasksRevisedBEI.Clear();
            this.RevisedBEIScore = 0;

            this.LatestFinish = DateTime.MinValue;
            this.LatestFinishTask = null;

            this.tasksTotal.Clear();
            this.tasksComplete.Clear();
            this.tasksIncomplete.Clear();
            this.tasksRelType.Clear();
            this.criticalEndDate = DateTime.MinValue;
            this.minimumValueTotalFloat = 0;

            this.CPLIErrorText = null;
            this.CPLIScore = 0;
            this.CPLIFloat = 0;
            this.CPLILength = 0;
            this.messages.Clear();
        }

        #endregion

        #region Analysis Methods

        /// <summary>
        /// Sorts each total task into complete or incomplete and also records it in tasksTotal;
        /// tasks that are not total are added nowhere.
        /// </summary>
        private void ProcessTask_Preliminary(IBelrovelTask task)
        {
            if (this.IsCompleteTask(task))
            {
                this.tasksComplete[task.UniqueID] = task;
                this.tasksTotal[task.UniqueID] = task;
            }

            if (this.IsIncompleteTask(task))
            {
                this.tasksIncomplete[task.UniqueID] = task;
                this.tasksTotal[task.UniqueID] = task;
            }
        }

        private void ProcessTask_Pt1_Logic(IBelrovelTask task)
        {
            bool isTotalTask = this.IsTotalTask(task);
            bool isIncomplete = this.IsIncompleteTask(task);
            // A task is missing logic when either side is empty; a task with predecessors but no
            // successors qualifies.
            bool missingLogic = task.UniqueIDPredecessors.Length == 0 || task.UniqueIDSuccessors.Length == 0;

            if (isTotalTask &&
                isIncomplete &&
                missingLogic)
            {
                this.tasksMissingLogic[task.UniqueID] = task;
            }
        }

        private void ProcessTask_Pt2_Leads(IBelrovelTask task)
        {
            bool isTotalTask = this.IsTotalTask(task);
            bool isIncomplete = this.IsIncompleteTask(task);
            // Each '-' character in the predecessor text counts as one lead; for "12FS-2d,15SS-1d"
            // the task is added once and TotalLeadCount rises by 2.
            var count = Regex.Matches(task.UniqueIDPredecessors, @"\-");

            if (isTotalTask &&
                isIncomplete &&
                count.Count > 0)
            {
                this.TotalLeadCount += count.Count;
                this.tasksLead[task.UniqueID] = task;
            }
        }

        private void ProcessTask_Pt3_Lags(IBelrovelTask task)
        {
            bool isTotalTask = this.IsTotalTask(task);
            bool isIncomplete = this.IsIncompleteTask(task);
            // Same as the lead count but for '+'; "12FS+3d,15" adds 1 to TotalLagCount.
            var count = Regex.Matches(task.UniqueIDPredecessors, @"\+");

            if (isTotalTask &&
                isIncomplete &&
                count.Count > 0)
            {
                this.TotalLagCount += count.Count;
                this.tasksLag[task.UniqueID] = task;
            }
        }

        /// <summary>
        /// Tallies the link type of each predecessor entry of an incomplete total task and flags
        /// the task if any entry is not finish-to-start.
        /// </summary>
        private void ProcessTask_Pt4_RelationshipTypes(IBelrovelTask task)
        {
            bool isTotalTask = this.IsTotalTask(task);
            bool isIncomplete = this.IsIncompleteTask(task);
            bool hasPredecessors = task.UniqueIDPredecessors.Length > 0;

            if (isTotalTask &&
                isIncomplete &&
                hasPredecessors)
            {
                // '_uniqueIdPredecessors' should have predecessors in the form of '\d*(FS|SF|FF|SS)(+/-\d+)*'
                string[] predecessors = task.UniqueIDPredecessors.Split(new[] { @"," }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string predecessor in predecessors)
                {
                    // The first SS, SF, FS or FF found in the entry decides its type, and an entry
                    // with none counts as FS; "12,15SS+1d,20FF" adds one each to FS, SS and FF and
                    // flags the task.
                    Match matches = Regex.Match(predecessor, @"(?<type>(SS|SF|FS|FF))");
                    string type = !matches.Success ? @"FS" : matches.Groups[@"type"].Value;

                    switch (type)
                    {
                        case "FS":
                            this.fsCount++;
                            break;

                        case "FF":
                            this.ffCount++;
                            break;

                        case "SS":
                            this.ssCount++;
                            break;

                        case "SF":
                            this.sfCount++;
                            break;
                    }

                    if (isTotalTask &&
                        isIncomplete &&
                        type != "FS")
                    {
                        this.tasksRelType[task.UniqueID] = task;
                    }
                }
            }
        }

        /// <summary>
        /// Flags incomplete total tasks that carry a hard constraint and tallies the constraint
        /// kind that GetHardConstraint chose.
        /// </summary>
        private void ProcessTask_Pt5_HardConstraints(IBelrovelTask task)
        {
            bool isTotalTask = this.IsTotalTask(task);
            bool isIncomplete = this.IsIncompleteTask(task);
            ConstraintType? constraint = this.GetHardConstraint(task);

            if (isTotalTask &&
                isIncomplete &&
                constraint.HasValue)
            {
                this.tasksHardConstraint[task.UniqueID] = task;

                switch (constraint.Value)
                {
                    case ConstraintType.MustFinishOn:
                        this.mfoTasks++;
                        break;

                    case ConstraintType.MustStartOn:
                        this.msoTasks++;
                        break;

                    case ConstraintType.StartNoLaterThan:
                        this.snltTasks++;
                        break;

                    case ConstraintType.FinishNoLaterThan:
                        this.fnltTasks++;
                        break;
                }
            }
        }

        private void ProcessTask_Pt6_HighFloat(IBelrovelTask task)
        {
            bool isTotalTask = this.IsTotalTask(task);
            bool isIncomplete = this.IsIncompleteTask(task);
            // The threshold is 44 working days of 60 * DayDuration each; with DayDuration 8 that
            // is 44 * 480 = 21120, and slack must exceed it strictly.
            bool overSixWeeks = task.TotalSlack > 44 * this.projectInfo.DayDuration * 60;

            if (isTotalTask &&
                isIncomplete &&
                overSixWeeks)
            {
                this.tasksHighFloat[task.UniqueID] = task;
            }
        }

        private void ProcessTask_Pt7_NegativeFloat(IBelrovelTask task)
        {
            bool isTotalTask = this.IsTotalTask(task);
            bool isIncomplete = this.IsIncompleteTask(task);
            bool negativeFloat = task.TotalSlack < 0;

            if (isTotalTask &&
                isIncomplete &&
                negativeFloat)
            {
                this.tasksNegativeFloat[task.UniqueID] = task;
            }
        }

        private void ProcessTask_Pt8_HighDuration(IBelrovelTask task)
        {
            bool isTotalTask = this.IsTotalTask(task);
            bool isIncomplete = this.IsIncompleteTask(task);
            // Only tasks whose baseline starts on or before the detail-period end are considered,
            // and the duration must exceed 44 working days, the same threshold as high float.
            bool baselineStartInDetailPeriod = task.BaselineStart <= this.detailFinish;
            bool moreThanSixWeeks = task.BaselineDuration > 44 * this.projectInfo.DayDuration * 60;

            if (isTotalTask &&
                isIncomplete &&
                baselineStartInDetailPeriod &&
                moreThanSixWeeks)
            {
                this.tasksHighDuration[task.UniqueID] = task;
            }
        }

        private void ProcessTask_Pt9_InvalidDates(IBelrovelTask task)
        {
            bool isTotalTask = this.IsTotalTask(task);
            bool isIncomplete = this.IsIncompleteTask(task);
            bool invalidActualStart = task.ActualStart > this.projectInfo.StatusDate;
            bool invalidActualFinish = task.ActualFinish > this.projectInfo.StatusDate;

            // && binds tighter than ||, so the second clause does not require the task to be
            // incomplete; a complete total task whose actual finish is after the status date is
            // flagged too.
            if (isTotalTask && isIncomplete && invalidActualStart
                || isTotalTask && invalidActualFinish)
            {
                this.tasksInvalidActualDates[task.UniqueID] = task;
            }

            // A task with no actual start whose early start is before the status date is flagged
            // as having an invalid forecast.
            bool invalidEarlyStart = task.ActualStart == DateTime.MinValue
                && task.EarlyStart < this.projectInfo.StatusDate;

            if (isTotalTask &&
                isIncomplete &&
                invalidEarlyStart)
            {
                this.tasksInvalidForecastDates[task.UniqueID] = task;
            }
        }

        private void ProcessTask_Pt10_Resources(IBelrovelTask task)
        {
            bool isTotalTask = this.IsTotalTask(task);
            bool isIncomplete = this.IsIncompleteTask(task);
            double cost = task.Cost;
            double duration = task.Duration;
            double baselineWork = task.BaselineWork;
            double baselineCost = task.BaselineCost;
            // A task counts as unresourced when it has no baseline work, no baseline cost and no
            // cost; the duration test only excludes negative durations.
            var missingResources = duration >= 0 && baselineWork <= 0 && baselineCost <= 0 && cost <= 0;

            if (isTotalTask &&
                isIncomplete &&
                missingResources)
            {
                this.tasksNoAssignedResources[task.UniqueID] = task;
            }
        }

        private void ProcessTask_Pt11_MissedTasks(IBelrovelTask task)
        {
            double finishVariance = task.FinishVariance;
            // Converts the variance to working days; with DayDuration 8, a variance of 48 gives
            // 0.1 and the task counts as missed, while 47 gives about 0.098 and does not.
            double finishVarianceInDays = finishVariance / (this.projectInfo.DayDuration * 60);
            bool isTotalTask = this.IsTotalTask(task);
            // Relies on Pt14 having already run for this task in the same pass, which is why Pt11
            // is last in Calculations_Process.
            bool isTaskMissed = this.tasksBaselinedAsComplete.ContainsKey(task.UniqueID) && finishVarianceInDays >= 0.1;

            if (isTotalTask
                && isTaskMissed)
            {
                this.tasksMissed[task.UniqueID] = task;
            }
        }

        private void ProcessTask_Pt12_CriticalPathTest(IBelrovelTask task)
        {
        }

        private void ProcessTask_Pt13_CriticalPathLengthIndex(IBelrovelTask task)
        {
            // Selects non-summary tasks with at least one link and zero or negative slack;
            // summaries are excluded but LOE tasks and tasks without baseline duration are not.
            bool isNotSummaryTask = !task.Summary;
            bool hasPreds = task.UniqueIDPredecessors.Length > 0;
            bool hasSuccs = task.UniqueIDSuccessors.Length > 0;
            double slack = task.TotalSlack;

            if (isNotSummaryTask &&
                (hasPreds || hasSuccs) &&
                slack <= 0)
            {
                if (slack < this.minimumValueTotalFloat)
                {
                    this.minimumValueTotalFloat = slack;
                }

                // Keeps the latest early finish among these tasks; ties keep the first task seen.
                if (task.EarlyFinish > this.criticalEndDate)
                {
                    this.criticalEndDate = task.EarlyFinish;
                    this.LatestFinish = task.EarlyFinish;
                    this.LatestFinishTask = task;
                }
            }
        }

        private void ProcessTask_Pt14_BaselineExecutionIndex(IBelrovelTask task)
        {
            // A task joins the revised BEI denominator when it has a duration, is neither LOE nor
            // summary, and either has a positive baseline duration with a baseline finish on or
            // before the status date, or lacks a baseline start or finish.
            bool hasDuration = task.Duration > 0 || task.BaselineDuration > 0;

            if (hasDuration
                && !this.IsLOETask(task)
                && !task.Summary
                && (task.BaselineDuration > 0
                    && task.BaselineFinish <= this.projectInfo.StatusDate
                    || task.BaselineStart == DateTime.MinValue
                    || task.BaselineFinish == DateTime.MinValue))
            {
                this.BEIBaselineCount += 1;
            }

            // A baseline counts as valid only when both baseline start and finish are set; any
            // analysed task without one, summaries included, is recorded as missing a baseline.
            bool validBaseline = !(task.BaselineFinish == DateTime.MinValue
                || task.BaselineStart == DateTime.MinValue);

            if (!validBaseline)
            {
                this.tasksMissingBaseline[task.UniqueID] = task;
            }

            bool isTotalTask = this.IsTotalTask(task);

            if (isTotalTask
                && validBaseline
                && task.BaselineFinish <= this.projectInfo.StatusDate)
            {
                this.tasksBaselinedAsComplete[task.UniqueID] = task;
            }

            bool baselineContainsTask = this.tasksBaselinedAsComplete.ContainsKey(task.UniqueID);

            // Only an actual finish on or before the status date counts as finished here; a later
            // actual finish is treated as not finished for BEI.
            bool actualFinish = task.ActualFinish != DateTime.MinValue
                    && task.ActualFinish <= this.projectInfo.StatusDate;

            if (baselineContainsTask && !actualFinish)
            {
                this.tasksTraditionalBEI[task.UniqueID] = task;
            }

            // The revised BEI list adds total tasks without a valid baseline to the traditional
            // list.
            if ((baselineContainsTask && !actualFinish)
                || (isTotalTask && !validBaseline))
            {
                this.tasksRevisedBEI[task.UniqueID] = task;
            }
        }

        #endregion Analysis Methods

        #region Finalize Methods

        /// <summary>
        /// These scores are percentages of incomplete tasks; 3 flagged of 60 gives 5.
        /// </summary>
        private void Finalize_Pt1_Logic()
        {
            this.MissingLogicScore = (float)this.tasksMissingLogic.Count / this.IncompleteTaskCount * 100;
        }

        private void Finalize_Pt2_Leads()
        {
            // Leads and lags are measured against the link total, not tasks; 4 leads over 80 links
            // gives 5.
            this.HaveLeadScore = (float)this.TotalLeadCount / (this.fsCount + this.ffCount + this.ssCount + this.sfCount) * 100;
        }

        private void Finalize_Pt3_Lags()
        {
            this.HaveLagScore = (float)this.TotalLagCount / (this.fsCount + this.ffCount + this.ssCount + this.sfCount) * 100;
        }

        private void Finalize_Pt4_RelationshipTypes()
        {
            // Each type's share of all counted links; with 70 FS, 6 FF and 4 SS of 80, FSScore is
            // 87.5 and FFSSScore is 12.5.
            this.TotalLinks = this.fsCount + this.ffCount + this.ssCount + this.sfCount;

            this.FSScore = (float)this.fsCount / this.TotalLinks * 100;
            this.FFScore = (float)this.ffCount / this.TotalLinks * 100;
            this.SSScore = (float)this.ssCount / this.TotalLinks * 100;
            this.SFScore = (float)this.sfCount / this.TotalLinks * 100;
            this.FFSSScore = (float)(this.ffCount + this.ssCount) / this.TotalLinks * 100;
        }

        private void Finalize_Pt5_HardConstraints()
        {
            this.HardConstraintScore = (float)this.HardConstraintCount / this.IncompleteTaskCount * 100;
        }

        private void Finalize_Pt6_HighFloat()
        {
            this.HighFloatScore = (float)this.tasksHighFloat.Count / this.IncompleteTaskCount * 100;
        }

        private void Finalize_Pt7_NegativeFloat()
        {
            this.NegativeFloatScore = (float)this.tasksNegativeFloat.Count / this.IncompleteTaskCount * 100;
        }

        private void Finalize_Pt8_HighDuration()
        {
            this.HighDurationScore = (float)this.HighDurationCount / this.IncompleteTaskCount * 100;
        }

        private void Finalize_Pt9_InvalidDates()
        {
            // Both date scores divide by twice the task count; 2 invalid actuals among 50 total
            // tasks give 2 / 100 * 100 = 2.
            this.InvalidActualDatesScore = (float)this.tasksInvalidActualDates.Count / (this.TotalTaskCount * 2) * 100;
            this.InvalidForecastDatesScore = (float)this.tasksInvalidForecastDates.Count / (this.IncompleteTaskCount * 2) * 100;
        }

        private void Finalize_Pt10_Resources()
        {
            this.NoAssignedResourcesScore = (float)this.tasksNoAssignedResources.Count / this.IncompleteTaskCount * 100;
        }

        private void Finalize_Pt11_MissedTasks()
        {
            // Share of tasks due by baseline that finished at least 0.1 working days late.
            this.MissedTasksScore = (float)this.tasksMissed.Count / this.tasksBaselinedAsComplete.Count * 100;
        }

        private void Finalize_Pt12_CriticalPathTest()
        {
        }

        private void Finalize_Pt13_CriticalPathLengthIndex()
        {
        }

        private void Finalize_Pt14_BaselineExecutionIndex()
        {
            // These are plain ratios, not percentages; 45 complete tasks against 50 baselined as
            // complete gives 0.9.
            this.TraditionalBEIScore = (float)this.CompleteTaskCount / this.tasksBaselinedAsComplete.Count;
            this.RevisedBEIScore = (float)this.CompleteTaskCount / this.BEIBaselineCount;
        }

        #endregion Finalize Methods

        /// <summary>
        /// Measures the critical path length index by adding a temporary task in Microsoft Project.
        /// Returns true only after the task is created, sized, measured and deleted; returns false
        /// when auto-calculation of CPLI is off, the provider id is not accepted, or the project is
        /// read-only.
        /// </summary>
        private bool CreateCPLITask(int amountComplete)
        {
            if (settings.AutoCalculateCPLI)
            {
                // Only the two provider ids listed here are handled through Microsoft Project
                // interop.
                if (projectInfo.TaskProvider.Id == @"{0C55248B-1F8C-4422-8E7B-9D6D56BEEE7B}"
                    || projectInfo.TaskProvider.Id == @"E42E8CE9-86BB-4e9a-9241-A5DA8D04CCD7")
                {
                    Globals.Log.WriteLogLine(LogType.Info, @"Calculating CPLI");
                    PCUtil pcutil = new PCUtil();
                    Application application = pcutil.LaunchProject();

                    ProjectUtils.TryOpenFile(
                        application,
                        settings.ProjectItem.ProjectFiles.FirstOrDefault().FileName,
                        false);

                    Project activeProject = application.ActiveProject;
                    // A read-only project cannot take the dummy task, so this path falls through
                    // to return false.
                    if (!activeProject.ReadOnly)
                    {
                        PjCalculation calculation = ProjectUtils.GetCalculationSetting(application);
                        bool autoLevel = ProjectUtils.GetResourceAutoLevelCalculationSetting(application);

                        // The current calculation and auto-level settings are saved first, then
                        // switched off, so only the explicit ForceCalculation calls below move
                        // task dates; both are restored before returning true.
                        ProjectUtils.ToggleAutoCalculation(application, false);
                        ProjectUtils.ToggleResourceAutoLevelCalculationSetting(application, false);

                        UpdateProgress(amountComplete, @"Creating CPLI Task (this may take a few minutes)");

                        Globals.Log.WriteLogLine(LogType.Info, @"Creating dummy task");

                        // The dummy task starts no earlier than the status date, so its slack and
                        // early finish measure the working time left from the status date.
                        Task newTask = activeProject.Tasks.Add(@"SPA DUMMY TASK", Type.Missing);
                        newTask.ConstraintType = @"Start No Earlier Than";

                        newTask.ConstraintDate = projectInfo.StatusDate;

                        ProjectUtils.ForceCalculation(application);

                        Globals.Log.WriteLogLine(LogType.Info, @"Forced dummy task calculation");

                        double workingTime = 0;

                        // With zero slack the starting length is the calendar days to the critical
                        // end times one working day; 30 days with DayDuration 8 gives 14400.
                        // Otherwise it is the slack plus one working day.
                        if (ProjectUtils.ParseProjectDouble(newTask.TotalSlack) == 0)
                        {
                            workingTime = (criticalEndDate - projectInfo.StatusDate).Days * (60 * projectInfo.DayDuration);
                        }
                        else
                        {
                            workingTime = ProjectUtils.ParseProjectDouble(newTask.TotalSlack) + (60 * projectInfo.DayDuration);
                        }

                        newTask.Duration = (int)workingTime;
                        ProjectUtils.ForceCalculation(application);

                        Globals.Log.WriteLogLine(LogType.Info, @"Begin duration count down");

                        // Shortens the dummy task one working day at a time until its early finish
                        // is no later than the critical end date. Automatic calculation is off, so
                        // each pass forces the recalculation that moves the early finish.
                        while ((DateTime)newTask.EarlyFinish > criticalEndDate)
                        {
                            workingTime -= projectInfo.DayDuration * 60;
                            newTask.Duration = (int)workingTime;
                            ProjectUtils.ForceCalculation(application);
                        }

                        Globals.Log.WriteLogLine(LogType.Info, "End duration count down");

                        // Score = (length + minimum float) / length; a length of 4800 with float
                        // -960 gives 3840 / 4800 = 0.8, and zero float gives 1.
                        this.CPLIFloat = (int)this.minimumValueTotalFloat;
                        this.CPLILength = (int)workingTime;
                        this.CPLIScore = (float)((this.CPLILength + minimumValueTotalFloat) / this.CPLILength);

                        Globals.Log.WriteLogLine(LogType.Info, @"cpliScore = " + this.CPLIScore.ToString());

                        // Deleting the dummy task before restoring the calculation settings keeps
                        // it from affecting the recalculated schedule.
                        newTask.Delete();

                        Globals.Log.WriteLogLine(LogType.Info, @"Cleanup complete");

                        ProjectUtils.ToggleAutoCalculation(application, calculation == PjCalculation.pjAutomatic);
                        ProjectUtils.ToggleResourceAutoLevelCalculationSetting(application, autoLevel);

                        return true;
                    }
                }
            }

            return false;
        }
    }
}
