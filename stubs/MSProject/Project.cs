// Stand-in for Microsoft Project's interop assembly (Microsoft.Office.Interop.MSProject): a project
// opened from a Microsoft Project XML file (MSPDI). Its tasks keep the values the file holds; only a
// task added through Tasks.Add is scheduled, and only as far as its own dates and slack.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Mspdi;

namespace Microsoft.Office.Interop.MSProject
{
    /// <summary>
    /// Builds a project from a parsed Microsoft Project XML file: header fields give the project
    /// dates and minutes per day, task records with UID 0 are skipped and the rest are nested by
    /// outline level, and then links and assignments are wired between the loaded tasks and
    /// resources by UID. Loaded values are kept as the file holds them. Only tasks added afterwards
    /// are scheduled, and then with Monday to Friday as the only calendar and with no regard for
    /// links or constraint types, unlike Project, which schedules tasks by their calendar and
    /// dependencies.
    /// </summary>
    public class Project
    {
        internal readonly List<Task> TaskList = new List<Task>();
        internal readonly List<TaskLink> Links = new List<TaskLink>();
        internal readonly Resources ResourceList = new Resources();
        internal double MinutesPerDay;
        private readonly MspdiRecord header;

        internal Project(MspdiFile file, string fullName, string name, bool readOnly)
        {
            header = file.Header;
            FullName = fullName;
            ReadOnly = readOnly;
            Name = name;
            MinutesPerDay = header["MinutesPerDay"] == null ? 480 : header.Number("MinutesPerDay");
            MspdiRecord summary = file.Tasks.FirstOrDefault(t => t.Int("UID") == 0);
            MspdiRecord baseline = summary != null && summary.Baselines.ContainsKey(0) ? summary.Baselines[0] : null;
            StatusDate = FieldRecord.DateOrNA(header.Date("StatusDate"));
            Start = FieldRecord.DateOrNA(header.Date("StartDate"));
            Finish = FieldRecord.DateOrNA(header.Date("FinishDate"));
            LastSaveDate = FieldRecord.DateOrNA(header.Date("LastSaved"));
            Duration = summary == null ? 0 : summary.Minutes("Duration") ?? 0;
            BaselineStart = FieldRecord.DateOrNA(baseline == null ? null : baseline.Date("Start"));
            BaselineFinish = FieldRecord.DateOrNA(baseline == null ? null : baseline.Date("Finish"));
            BaselineDuration = baseline == null ? 0 : baseline.Minutes("Duration") ?? 0;

            var resources = new Dictionary<int, Resource>();
            foreach (MspdiRecord record in file.Resources.Where(r => r.Int("UID") != 0))
            {
                Resource resource = LoadResource(record);
                resources[resource.UniqueID] = resource;
                ResourceList.Items.Add(resource);
            }

            var tasks = new Dictionary<int, Task>();
            var parents = new List<Task>();
            foreach (MspdiRecord record in file.Tasks.Where(t => t.Int("UID") != 0))
            {
                Task task = LoadTask(record);
                while (parents.Count >= task.OutlineLevel && parents.Count > 0)
                {
                    parents.RemoveAt(parents.Count - 1);
                }

                task.Parent = parents.LastOrDefault();
                parents.Add(task);
                tasks[task.UniqueID] = task;
                TaskList.Add(task);
            }

            foreach (MspdiRecord record in file.Tasks.Where(t => tasks.ContainsKey(t.Int("UID"))))
            {
                foreach (MspdiLink link in record.Links.Where(l => tasks.ContainsKey(l.PredecessorUID)))
                {
                    Links.Add(new TaskLink { Predecessor = tasks[link.PredecessorUID], Successor = tasks[record.Int("UID")], Type = link.Type, LagMinutes = link.LinkLag / 10, LagFormat = link.LagFormat });
                }
            }

            foreach (MspdiRecord record in file.Assignments.Where(a => tasks.ContainsKey(a.Int("TaskUID")) && resources.ContainsKey(a.Int("ResourceUID"))))
            {
                tasks[record.Int("TaskUID")].AssignedResources.Add(resources[record.Int("ResourceUID")]);
            }
        }

        public string Name { get; private set; }
        public string FullName { get; private set; }
        public bool ReadOnly { get; private set; }
        public object StatusDate { get; set; }
        public object Start { get; private set; }
        public object Finish { get; private set; }
        public object Duration { get; private set; }
        public object BaselineStart { get; private set; }
        public object BaselineFinish { get; private set; }
        public object BaselineDuration { get; private set; }
        public object LastSaveDate { get; private set; }

        public double HoursPerDay
        {
            // Here this is read-only and derived from the file's minutes per day, whereas in
            // Project HoursPerDay can also be set.
            get { return MinutesPerDay / 60; }
        }

        /// <summary>
        /// Whether new tasks of the project are manually scheduled.
        /// </summary>
        public bool NewTasksCreatedAsManual
        {
            get { return header["NewTasksAreManual"] == "1"; }
        }

        public Tasks Tasks
        {
            // Each call copies the current task list into a new collection, so a collection
            // fetched earlier does not show tasks added or deleted later, unlike Project's live
            // Tasks collection.
            get { return new Tasks(this, TaskList); }
        }

        public Resources Resources
        {
            get { return ResourceList; }
        }

        /// <summary>
        /// The names of the task filters of the application that the project is open in.
        /// </summary>
        public string[] TaskFilterList
        {
            get { return Application.FilterNames(); }
        }

        /// <summary>
        /// Makes this the active project of its application.
        /// </summary>
        public void Activate()
        {
            Application.Activate(this);
        }

        internal ApplicationClass Application;

        internal Task AddTask(string name)
        {
            var task = new Task { Owner = this, Added = true, UniqueID = TaskList.Count == 0 ? 1 : TaskList.Max(t => t.UniqueID) + 1, ID = TaskList.Count + 1, OutlineLevel = 1 };
            task.Set("Name", name);
            TaskList.Add(task);
            // The task is scheduled even when new tasks are set to be manual, and its Manual flag
            // is left unset, unlike Project, where a new task follows that setting.
            ScheduleAddedTask(task);
            return task;
        }

        /// <summary>
        /// An added task starts on its constraint date (else the project start) and finishes
        /// after its duration in working days (Monday to Friday); its total slack is the working
        /// time from its finish to the project's finish.
        /// </summary>
        internal void ScheduleAddedTask(Task task)
        {
            DateTime start = FieldRecord.AsDate(task.Get("ConstraintDate")) ?? FieldRecord.AsDate(Start) ?? DateTime.Today;
            double days = task.Number("Duration") / MinutesPerDay;
            DateTime finish = AddWorkingDays(start, days);
            task.Values["Start"] = task.Values["EarlyStart"] = start;
            task.Values["Finish"] = task.Values["EarlyFinish"] = finish;
            DateTime? projectFinish = FieldRecord.AsDate(Finish);
            task.Values["TotalSlack"] = projectFinish.HasValue ? WorkingDaysBetween(finish, projectFinish.Value) * MinutesPerDay : 0;
        }

        internal string LagText(double minutes, int lagFormat)
        {
            double perUnit;
            string unit;
            switch (lagFormat)
            {
                case 3: case 35: perUnit = 1; unit = "m"; break;
                case 4: case 36: perUnit = 1; unit = "em"; break;
                case 5: case 37: perUnit = 60; unit = "h"; break;
                case 6: case 38: perUnit = 60; unit = "eh"; break;
                case 8: case 40: perUnit = 1440; unit = "ed"; break;
                // Weeks and months use a fixed five and twenty working days, whereas Project takes
                // its minutes-per-week and days-per-month settings. Formats not listed, such as
                // elapsed months, are shown as days here.
                case 9: case 41: perUnit = MinutesPerDay * 5; unit = "w"; break;
                case 10: case 42: perUnit = 10080; unit = "ew"; break;
                case 11: case 43: perUnit = MinutesPerDay * 20; unit = "mo"; break;
                default: perUnit = MinutesPerDay; unit = "d"; break;
            }

            return (minutes / perUnit).ToString("0.##", CultureInfo.CurrentCulture) + unit;
        }

        private static DateTime AddWorkingDays(DateTime start, double days)
        {
            DateTime date = start;
            int step = days < 0 ? -1 : 1;
            for (int i = 0; i < (int)Math.Abs(days); i++)
            {
                do
                {
                    date = date.AddDays(step);
                }
                while (date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday);
            }

            return date.AddDays(days - Math.Truncate(days));
        }

        private static int WorkingDaysBetween(DateTime from, DateTime to)
        {
            int sign = to >= from ? 1 : -1;
            DateTime first = sign > 0 ? from.Date : to.Date;
            DateTime last = sign > 0 ? to.Date : from.Date;
            int days = 0;
            for (DateTime date = first.AddDays(1); date <= last; date = date.AddDays(1))
            {
                if (date.DayOfWeek != DayOfWeek.Saturday && date.DayOfWeek != DayOfWeek.Sunday)
                {
                    days++;
                }
            }

            return sign * days;
        }

        private Task LoadTask(MspdiRecord record)
        {
            var task = new Task { Owner = this, ID = record.Int("ID"), UniqueID = record.Int("UID"), OutlineLevel = (short)record.Int("OutlineLevel") };
            MspdiRecord baseline = record.Baselines.ContainsKey(0) ? record.Baselines[0] : null;
            foreach (string name in new[] { "Name", "WBS", "Notes" })
            {
                task.Values[name] = record[name] ?? "";
            }

            foreach (string name in new[] { "Start", "Finish", "ActualStart", "ActualFinish", "EarlyStart", "EarlyFinish", "LateStart", "LateFinish", "Resume", "Stop", "ConstraintDate" })
            {
                task.Values[name] = FieldRecord.DateOrNA(record.Date(name));
            }

            foreach (string name in new[] { "Duration", "ActualDuration", "Work", "DurationVariance" })
            {
                task.Values[name] = record.Minutes(name) ?? 0;
            }

            foreach (string name in new[] { "Cost", "ACWP", "BCWP", "BCWS", "PercentComplete", "PercentWorkComplete", "ConstraintType" })
            {
                task.Values[name] = record.Number(name);
            }

            // A flag that the file leaves out has Project's default: No, and Yes for Active.
            foreach (string name in new[] { "Critical", "Milestone", "Summary", "Manual", "Active" })
            {
                task.Values[name] = record[name] == null ? name == "Active" : record.Flag(name);
            }

            // An inserted project's task names it: a server project in the form "<>\Name".
            if (record.Flag("IsSubproject"))
            {
                task.Values["Subproject"] = FullName.StartsWith(@"<>\") ? @"<>\" + Path.GetFileNameWithoutExtension(record["SubprojectName"].Replace('\\', '/')) : record["SubprojectName"];
            }

            task.Values["ExternalTask"] = record.Flag("IsExternalTask");
            task.Values["Marked"] = false;
            task.Values["TotalSlack"] = record.Number("TotalSlack") / 10;
            task.Values["FinishVariance"] = record.Number("FinishVariance") / 1000;
            task.Values["BaselineStart"] = FieldRecord.DateOrNA(baseline == null ? null : baseline.Date("Start"));
            task.Values["BaselineFinish"] = FieldRecord.DateOrNA(baseline == null ? null : baseline.Date("Finish"));
            task.Values["BaselineDuration"] = baseline == null ? 0 : baseline.Minutes("Duration") ?? 0;
            task.Values["BaselineWork"] = baseline == null ? 0 : baseline.Minutes("Work") ?? 0;
            task.Values["BaselineCost"] = baseline == null ? 0 : baseline.Number("Cost");
            LoadExtended(task, record);
            return task;
        }

        private Resource LoadResource(MspdiRecord record)
        {
            var resource = new Resource
            {
                UniqueID = record.Int("UID"),
                AccrueAt = record["AccrueAt"] == null ? PjAccrueAt.pjProrated : (PjAccrueAt)record.Int("AccrueAt"),
                Type = record["Type"] == "0" ? PjResourceTypes.pjResourceTypeMaterial : record["Type"] == "2" ? PjResourceTypes.pjResourceTypeCost : PjResourceTypes.pjResourceTypeWork,
                PayRates = new PayRates()
            };
            foreach (string name in new[] { "Name", "Initials", "Code", "Group", "EMailAddress", "MaterialLabel", "Notes" })
            {
                resource.Values[name] = record[name] ?? "";
            }

            foreach (string name in new[] { "StandardRate", "OvertimeRate", "CostPerUse", "MaxUnits", "PeakUnits", "Cost", "ActualCost", "PercentWorkComplete" })
            {
                resource.Values[name] = record.Number(name);
            }

            foreach (string name in new[] { "Work", "ActualWork", "RegularWork", "OvertimeWork", "RemainingWork" })
            {
                resource.Values[name] = record.Minutes(name) ?? 0;
            }

            resource.Values["CanLevel"] = record.Flag("CanLevel");
            resource.Values["Finish"] = FieldRecord.DateOrNA(record.Date("Finish"));
            resource.Values["VAC"] = 0.0;
            IEnumerable<MspdiRecord> rates = record.Rates.Where(r => r["RateTable"] == null || r["RateTable"] == "0").ToList();
            foreach (MspdiRecord rate in rates.Any() ? rates : new[] { record })
            {
                resource.PayRates.Items.Add(new PayRate
                {
                    StandardRate = rate.Number("StandardRate"),
                    OvertimeRate = rate.Number("OvertimeRate"),
                    CostPerUse = rate.Number("CostPerUse"),
                    EffectiveDate = FieldRecord.DateOrNA(rate.Date("RatesFrom"))
                });
            }

            LoadExtended(resource, record);
            return resource;
        }

        /// <summary>
        /// The numbered custom fields: Text as text, Number and Duration as numbers (durations in
        /// minutes), Flag as yes/no, Date, Start and Finish as dates.
        /// </summary>
        private static void LoadExtended(FieldRecord target, MspdiRecord record)
        {
            foreach (KeyValuePair<string, string> field in record.Extended)
            {
                string kind = new string(field.Key.TakeWhile(char.IsLetter).ToArray());
                switch (kind)
                {
                    case "Number":
                    case "Cost":
                        target.Values[field.Key] = double.Parse(field.Value, CultureInfo.InvariantCulture);
                        break;
                    case "Duration":
                        target.Values[field.Key] = MspdiFile.ToMinutes(field.Value);
                        break;
                    case "Flag":
                        target.Values[field.Key] = field.Value == "1" || field.Value == "true";
                        break;
                    case "Date":
                    case "Start":
                    case "Finish":
                        target.Values[field.Key] = DateTime.Parse(field.Value, CultureInfo.InvariantCulture);
                        break;
                    default:
                        target.Values[field.Key] = field.Value;
                        break;
                }
            }
        }
    }

    public class Projects : ItemCollection<Project>
    {
    }

    public class Selection
    {
        internal Selection(Tasks tasks, Application application)
        {
            Tasks = tasks;
            Application = application;
        }

        public Tasks Tasks { get; private set; }

        public Application Application { get; private set; }
    }
}
