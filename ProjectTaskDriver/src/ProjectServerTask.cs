using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using SPACommon;
using SPAInternal;
using TaskRow = ProjectTaskDriver.ProjectService.ProjectDataSet.TaskRow;

namespace ProjectTaskDriver
{
    /// <summary>
    /// One task of a Project Server project as the Project web service hands it over: a task row,
    /// with its links and assigned resources. The task is known by its number in the project
    /// (TASK_ID), which its link texts use too. Durations, slack and lags come in tenths of a
    /// minute, work in thousandths of a minute; a lag in days is in the project's days.
    /// </summary>
    public class ProjectServerTask : BelrovelTaskBase
    {
        // The links and resources of each dataset that bare task rows come from, built once.
        private static readonly ConditionalWeakTable<System.Data.DataSet, ProjectRowData> rowDataByDataSet = new ConditionalWeakTable<System.Data.DataSet, ProjectRowData>();

        private readonly string fileName;
        private readonly Dictionary<Guid, string> calendarNamesByUid;

        /// <summary>
        /// Convert is handed the same row data and prefilter again, and reads them from there.
        /// </summary>
        public ProjectServerTask(ProjectRowData rowData, string fileName, Dictionary<string, string> filteredTasks, Dictionary<Guid, string> calendarNamesByUid)
        {
            this.fileName = fileName;
            this.calendarNamesByUid = calendarNamesByUid;
        }

        /// <summary>
        /// The project the task row belongs to.
        /// </summary>
        public Guid ProjectUniqueId { get; private set; }

        /// <summary>
        /// The task's unique ID on the server (TASK_UID).
        /// </summary>
        public Guid ServerTaskUniqueId { get; private set; }

        public override void Initialize()
        {
            OutlineChildren = new List<IBelrovelTask>();
            Resources = new List<IResource>();
        }

        /// <summary>
        /// Fills the task from a ProjectRowData (its Task row, links and resources) or from a bare
        /// task row, whose links and resources come from the dataset that holds it. False when o is
        /// neither, or when a prefilter left the task out.
        /// </summary>
        public override bool Convert(object o, string uniqueQualifier, Dictionary<string, string> filteredTasks)
        {
            ProjectRowData data = o as ProjectRowData;
            TaskRow row = data != null ? data.Task : o as TaskRow;
            if (row == null || (!filteredTasks.IsNullOrEmpty() && !filteredTasks.ContainsKey(row.TASK_ID.ToString())))
            {
                return false;
            }

            ProjectUniqueId = row.PROJ_UID;
            double minutesPerDay = ((ProjectService.ProjectDataSet)row.Table.DataSet).Project[0].PROJ_OPT_MINUTES_PER_DAY;
            ProjectRowData links = data ?? rowDataByDataSet.GetValue(row.Table.DataSet, set => PServer2007TaskDriver.BuildProjectRowData((ProjectService.ProjectDataSet)set));
            ServerTaskUniqueId = row.TASK_UID;
            ID = row.TASK_ID.ToString();
            UniqueID = ID;
            UniqueQualifier = uniqueQualifier;
            Project = fileName;
            Name = Text(row, "TASK_NAME");
            WBS = Text(row, "TASK_WBS");
            OutlineNumber = Text(row, "TASK_OUTLINE_NUM");
            Notes = Text(row, "TASK_NOTES");
            OutlineLevel = row.IsTASK_OUTLINE_LEVELNull() ? 0 : row.TASK_OUTLINE_LEVEL;
            Summary = !row.IsTASK_IS_SUMMARYNull() && row.TASK_IS_SUMMARY;
            Milestone = !row.IsTASK_IS_MILESTONENull() && row.TASK_IS_MILESTONE;
            Critical = !row.IsTASK_IS_CRITICALNull() && row.TASK_IS_CRITICAL;
            ExternalTask = !row.IsTASK_IS_EXTERNALNull() && row.TASK_IS_EXTERNAL;
            // A bare row comes from an inserted project; a row of the project itself may stand
            // for one (TASK_EXT_PROJ_UID).
            Subproject = data == null ? row.PROJ_UID.ToString() : row.IsTASK_EXT_PROJ_UIDNull() ? "" : row.TASK_EXT_PROJ_UID.ToString();
            Priority = row.IsTASK_PRIORITYNull() ? 0 : row.TASK_PRIORITY;
            Calendar = !row.IsTASK_CAL_UIDNull() && calendarNamesByUid != null && calendarNamesByUid.ContainsKey(row.TASK_CAL_UID) ? calendarNamesByUid[row.TASK_CAL_UID] : "";

            Start = Date(row, "TASK_START_DATE");
            Finish = Date(row, "TASK_FINISH_DATE");
            ActualStart = Date(row, "TASK_ACT_START");
            ActualFinish = Date(row, "TASK_ACT_FINISH");
            EarlyStart = Date(row, "TASK_EARLY_START");
            EarlyFinish = Date(row, "TASK_EARLY_FINISH");
            LateStart = Date(row, "TASK_LATE_START");
            LateFinish = Date(row, "TASK_LATE_FINISH");
            BaselineStart = Date(row, "TB_START");
            BaselineFinish = Date(row, "TB_FINISH");
            ConstraintDate = Date(row, "TASK_CONSTRAINT_DATE");
            ConstraintType = row.IsTASK_CONSTRAINT_TYPENull() ? ConstraintType.AsSoonAsPossible : (ConstraintType)row.TASK_CONSTRAINT_TYPE;

            Duration = Number(row, "TASK_DUR") / 10;
            ActualDuration = Number(row, "TASK_ACT_DUR") / 10;
            RemainingDuration = Number(row, "TASK_REM_DUR") / 10;
            BaselineDuration = Number(row, "TB_DUR") / 10;
            TotalSlack = Number(row, "TASK_TOTAL_SLACK") / 10;
            FreeSlack = Number(row, "TASK_FREE_SLACK") / 10;
            StartVariance = Number(row, "TASK_START_VAR") / 10;
            FinishVariance = Number(row, "TASK_FINISH_VAR") / 10;
            Work = Number(row, "TASK_WORK") / 1000;
            BaselineWork = Number(row, "TB_WORK") / 1000;
            Cost = Number(row, "TASK_COST");
            BaselineCost = Number(row, "TB_COST");
            PercentComplete = Number(row, "TASK_PCT_COMP");

            List<ProjectTaskRowRelationship> relationships;
            Predecessors = links.Predecessors.TryGetValue(row.TASK_UID, out relationships) ? LinkText(relationships, minutesPerDay) : "";
            Successors = links.Successors.TryGetValue(row.TASK_UID, out relationships) ? LinkText(relationships, minutesPerDay) : "";
            UniqueIDPredecessors = Predecessors;
            UniqueIDSuccessors = Successors;

            Resources = new List<IResource>();
            List<ProjectService.ProjectDataSet.ProjectResourceRow> resources;
            if (links.ResourceMap.TryGetValue(row.TASK_UID, out resources))
            {
                Resources.AddRange(resources.Select(r => new ProjectServerResource(r).Convert(r)));
            }

            ResourceNames = string.Join(",", Resources.Select(r => r.Name));
            return true;
        }

        /// <summary>
        /// Links as Project writes them: the other task's number, the type unless it is a plain
        /// finish-to-start, and the lag in its unit, e.g. "3", "4SS", "5FS+2day".
        /// </summary>
        private static string LinkText(List<ProjectTaskRowRelationship> links, double minutesPerDay)
        {
            return string.Join(",", links.Select(link =>
            {
                string type = link.RelationshipType == TaskRelationship.StartStart ? "SS" : link.RelationshipType == TaskRelationship.FinishFinish ? "FF" : link.RelationshipType == TaskRelationship.StartFinish ? "SF" : "FS";
                string text = link.Row.TASK_ID.ToString();
                if (link.Lag == 0)
                {
                    return type == "FS" ? text : text + type;
                }

                double lag = link.Lag / 10.0 / MinutesPerUnit(link.LagUnit, minutesPerDay);
                return text + type + (lag > 0 ? "+" : "") + lag.ToString("0.##") + link.LagUnit;
            }).ToArray());
        }

        private static double MinutesPerUnit(string lagUnit, double minutesPerDay)
        {
            switch (lagUnit)
            {
                case "min":
                case "emin":
                case "%":
                    return 1;
                case "hr":
                case "ehr":
                    return 60;
                case "eday":
                    return 1440;
                case "wk":
                    return minutesPerDay * 5;
                case "ewk":
                    return 10080;
                case "mon":
                    return minutesPerDay * 20;
                case "emon":
                    return 43200;
                default:
                    return minutesPerDay;
            }
        }

        private static string Text(TaskRow row, string column)
        {
            return row.IsNull(column) ? "" : (string)row[column];
        }

        private static DateTime Date(TaskRow row, string column)
        {
            return row.IsNull(column) ? DateTime.MinValue : (DateTime)row[column];
        }

        private static double Number(TaskRow row, string column)
        {
            return row.IsNull(column) ? 0 : System.Convert.ToDouble(row[column]);
        }
    }
}
