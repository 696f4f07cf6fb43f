// Stand-in for MPXJ's .NET assembly (net.sf.mpxj), which no package registry serves: the members
// that the mpxj connector calls, reading Microsoft Project XML (MSPDI) files only. Codes follow
// MPXJ's enumerations; durations keep the unit that the file shows them in.
using System;
using System.Collections.Generic;
using System.Linq;
using Mspdi;

namespace net.sf.mpxj
{
    /// <summary>
    /// An enumeration value with its code, as the Java enumerations give it.
    /// </summary>
    public abstract class MpxjEnum
    {
        private readonly int value;

        protected MpxjEnum(int value)
        {
            this.value = value;
        }

        public int getValue()
        {
            return value;
        }
    }

    /// <summary>
    /// 0 minutes, 1 hours, 2 days, 3 weeks, 4 months, 5 percent, 6 years, then the elapsed units
    /// in the same order: 7 minutes ... 12 years, 13 percent.
    /// </summary>
    public class TimeUnit : MpxjEnum { public TimeUnit(int value) : base(value) { } }
    /// <summary>0 FF, 1 FS, 2 SF, 3 SS.</summary>
    public class RelationType : MpxjEnum { public RelationType(int value) : base(value) { } }
    /// <summary>0 material, 1 work, 2 cost.</summary>
    public class ResourceType : MpxjEnum { public ResourceType(int value) : base(value) { } }
    /// <summary>1 start, 2 end, 3 prorated.</summary>
    public class AccrueType : MpxjEnum { public AccrueType(int value) : base(value) { } }
    /// <summary>0 flat, 1 back loaded, 2 front loaded, 3 double peak, 4 early peak, 5 late peak, 6 bell, 7 turtle, 8 contoured.</summary>
    public class WorkContour : MpxjEnum { public WorkContour(int value) : base(value) { } }
    /// <summary>0 percent complete, 1 physical percent complete.</summary>
    public class EarnedValueMethod : MpxjEnum { public EarnedValueMethod(int value) : base(value) { } }
    /// <summary>0 ASAP, 1 ALAP, 2 MSO, 3 MFO, 4 SNET, 5 SNLT, 6 FNET, 7 FNLT.</summary>
    public class ConstraintType : MpxjEnum { public ConstraintType(int value) : base(value) { } }

    public class Duration
    {
        private readonly double duration;
        private readonly TimeUnit units;

        public Duration(double duration, TimeUnit units)
        {
            this.duration = duration;
            this.units = units;
        }

        public double getDuration()
        {
            return duration;
        }

        public TimeUnit getUnits()
        {
            return units;
        }
    }

    public class ProjectProperties
    {
        internal MspdiRecord Header;
        internal MspdiRecord Summary;

        public string getName() { return Header["Name"]; }
        public java.util.Date getStatusDate() { return MpxjDates.Of(Header.Date("StatusDate")); }
        public java.util.Date getStartDate() { return MpxjDates.Of(Header.Date("StartDate")); }
        public java.util.Date getFinishDate() { return MpxjDates.Of(Header.Date("FinishDate")); }
        public java.util.Date getLastSaved() { return MpxjDates.Of(Header.Date("LastSaved")); }
        public java.lang.Number getMinutesPerDay() { return new java.lang.Integer(Header["MinutesPerDay"] == null ? 480 : Header.Int("MinutesPerDay")); }
        /// <summary>The project's duration, in minutes, from its summary task.</summary>
        public Duration getDuration() { return Summary == null ? null : MpxjDurations.Minutes(Summary.Minutes("Duration")); }
        public java.util.Date getBaselineStart() { return MpxjDates.Of(Baseline("Start")); }
        public java.util.Date getBaselineFinish() { return MpxjDates.Of(Baseline("Finish")); }
        public Duration getBaselineDuration() { return Summary == null || !Summary.Baselines.ContainsKey(0) ? null : MpxjDurations.Minutes(Summary.Baselines[0].Minutes("Duration")); }

        private DateTime? Baseline(string field)
        {
            return Summary == null || !Summary.Baselines.ContainsKey(0) ? null : Summary.Baselines[0].Date(field);
        }
    }

    public class Relation
    {
        internal Task TargetTask;
        internal RelationType Type;
        internal Duration Lag;

        /// <summary>The task at the other end of the link: for a predecessor link, the predecessor.</summary>
        public Task getTargetTask() { return TargetTask; }
        public RelationType getType() { return Type; }
        public Duration getLag() { return Lag; }
    }

    public class Task
    {
        internal MspdiRecord Record;
        internal MpxjDurations Units;
        internal java.util.ArrayList ChildTasks = new java.util.ArrayList();
        internal java.util.ArrayList Predecessors = new java.util.ArrayList();

        public java.lang.Integer getUniqueID() { return new java.lang.Integer(Record.Int("UID")); }
        public java.lang.Integer getID() { return new java.lang.Integer(Record.Int("ID")); }
        public string getName() { return Record["Name"]; }
        public java.lang.Integer getOutlineLevel() { return Record["OutlineLevel"] == null ? null : new java.lang.Integer(Record.Int("OutlineLevel")); }
        public string getOutlineNumber() { return Record["OutlineNumber"]; }
        public string getWBS() { return Record["WBS"]; }
        public string getNotes() { return Record["Notes"]; }
        public java.util.List getChildTasks() { return ChildTasks; }
        public java.util.List getPredecessors() { return Predecessors; }
        public bool getExternalTask() { return Record.Flag("IsExternalTask") || Record.Flag("ExternalTask"); }
        /// <summary>MSPDI files keep no subproject offsets: always unset (null).</summary>
        public java.lang.Integer getSubprojectTasksUniqueIDOffset() { return null; }
        public bool getSummary() { return Record.Flag("Summary"); }
        public bool getMilestone() { return Record.Flag("Milestone"); }
        public bool getCritical() { return Record.Flag("Critical"); }
        public java.util.Date getStart() { return MpxjDates.Of(Record.Date("Start")); }
        public java.util.Date getFinish() { return MpxjDates.Of(Record.Date("Finish")); }
        public java.util.Date getActualStart() { return MpxjDates.Of(Record.Date("ActualStart")); }
        public java.util.Date getActualFinish() { return MpxjDates.Of(Record.Date("ActualFinish")); }
        public java.util.Date getEarlyStart() { return MpxjDates.Of(Record.Date("EarlyStart")); }
        public java.util.Date getEarlyFinish() { return MpxjDates.Of(Record.Date("EarlyFinish")); }
        public java.util.Date getLateStart() { return MpxjDates.Of(Record.Date("LateStart")); }
        public java.util.Date getLateFinish() { return MpxjDates.Of(Record.Date("LateFinish")); }
        public java.util.Date getConstraintDate() { return MpxjDates.Of(Record.Date("ConstraintDate")); }
        public java.util.Date getBaselineStart() { return MpxjDates.Of(Baseline == null ? null : Baseline.Date("Start")); }
        public java.util.Date getBaselineFinish() { return MpxjDates.Of(Baseline == null ? null : Baseline.Date("Finish")); }
        public Duration getDuration() { return Units.InFormat(Record.Minutes("Duration"), Record["DurationFormat"]); }
        public Duration getActualDuration() { return Units.InFormat(Record.Minutes("ActualDuration"), Record["DurationFormat"]); }
        public Duration getRemainingDuration() { return Units.InFormat(Record.Minutes("RemainingDuration"), Record["DurationFormat"]); }
        public Duration getBaselineDuration() { return Baseline == null ? null : Units.InFormat(Baseline.Minutes("Duration"), Baseline["DurationFormat"] ?? Record["DurationFormat"]); }
        public Duration getWork() { return MpxjDurations.Minutes(Record.Minutes("Work")); }
        public Duration getActualWork() { return MpxjDurations.Minutes(Record.Minutes("ActualWork")); }
        public Duration getBaselineWork() { return Baseline == null ? null : MpxjDurations.Minutes(Baseline.Minutes("Work")); }
        public Duration getTotalSlack() { return Units.Tenths(Record["TotalSlack"]); }
        public Duration getFreeSlack() { return Units.Tenths(Record["FreeSlack"]); }
        public Duration getStartSlack() { return Units.Tenths(Record["StartSlack"]); }
        public Duration getFinishSlack() { return Units.Tenths(Record["FinishSlack"]); }
        public Duration getStartVariance() { return Units.Thousandths(Record["StartVariance"]); }
        public Duration getFinishVariance() { return Units.Thousandths(Record["FinishVariance"]); }
        public java.lang.Number getCost() { return MpxjNumbers.Of(Record["Cost"]); }
        public java.lang.Number getFixedCost() { return MpxjNumbers.Of(Record["FixedCost"]); }
        public java.lang.Number getBaselineCost() { return Baseline == null ? null : MpxjNumbers.Of(Baseline["Cost"]); }
        public java.lang.Number getPercentageComplete() { return MpxjNumbers.Of(Record["PercentComplete"]); }
        public java.lang.Number getPriority() { return MpxjNumbers.Of(Record["Priority"]); }
        public ConstraintType getConstraintType() { return Record["ConstraintType"] == null ? null : new ConstraintType(Record.Int("ConstraintType")); }
        /// <summary>MSPDI writes 1 start, 2 prorated, 3 end.</summary>
        public AccrueType getFixedCostAccrual()
        {
            switch (Record["FixedCostAccrual"])
            {
                case "1": return new AccrueType(1);
                case "2": return new AccrueType(3);
                case "3": return new AccrueType(2);
                default: return null;
            }
        }
        public EarnedValueMethod getEarnedValueMethod() { return Record["EarnedValueMethod"] == null ? null : new EarnedValueMethod(Record.Int("EarnedValueMethod")); }
        public string getText(int index) { return Extended("Text" + index); }
        public java.lang.Number getNumber(int index) { return MpxjNumbers.Of(Extended("Number" + index)); }
        public bool getFlag(int index) { return Extended("Flag" + index) == "1" || Extended("Flag" + index) == "true"; }

        private MspdiRecord Baseline
        {
            get { return Record.Baselines.ContainsKey(0) ? Record.Baselines[0] : null; }
        }

        private string Extended(string fieldName)
        {
            string value;
            return Record.Extended.TryGetValue(fieldName, out value) ? value : null;
        }
    }

    public class CostRateTableEntry
    {
        internal MspdiRecord Record;

        public java.lang.Number getStandardRate() { return MpxjNumbers.Of(Record["StandardRate"]); }
        public java.lang.Number getOvertimeRate() { return MpxjNumbers.Of(Record["OvertimeRate"]); }
        public java.lang.Number getCostPerUse() { return MpxjNumbers.Of(Record["CostPerUse"]); }
        /// <summary>The first day the rates hold.</summary>
        public java.util.Date getStartDate() { return MpxjDates.Of(Record.Date("RatesFrom")); }
    }

    public class Resource
    {
        internal MspdiRecord Record;

        public java.lang.Integer getUniqueID() { return new java.lang.Integer(Record.Int("UID")); }
        public string getName() { return Record["Name"]; }
        public string getInitials() { return Record["Initials"]; }
        public ResourceType getType() { return new ResourceType(Record["Type"] == null ? 1 : Record.Int("Type")); }
        public AccrueType getAccrueAt() { return Record["AccrueAt"] == null ? null : new AccrueType(Record.Int("AccrueAt")); }

        /// <summary>
        /// The entries of the first cost rate table; one entry from the resource's own rates when
        /// the file lists none.
        /// </summary>
        public java.util.List getCostRateTable()
        {
            var table = new java.util.ArrayList();
            IEnumerable<MspdiRecord> rates = Record.Rates.Where(r => r["RateTable"] == null || r["RateTable"] == "0");
            foreach (MspdiRecord rate in rates.Any() ? rates : new[] { Record })
            {
                table.add(new CostRateTableEntry { Record = rate });
            }

            return table;
        }
    }

    public class ResourceAssignment
    {
        internal Task Task;
        internal Resource Resource;
        internal MspdiRecord Record;

        public Task getTask() { return Task; }
        public Resource getResource() { return Resource; }
        public WorkContour getWorkContour() { return Record["WorkContour"] == null ? null : new WorkContour(Record.Int("WorkContour")); }
    }

    /// <summary>
    /// A saved filter with its tests (field name, operator, value).
    /// </summary>
    public class Filter
    {
        internal string Name;
        internal java.util.ArrayList Criteria = new java.util.ArrayList();

        public string getName() { return Name; }
        /// <summary>
        /// This stub returns true for every filter, unlike MPXJ's Filter, which returns false for a
        /// resource filter.
        /// </summary>
        public bool isTaskFilter() { return true; }
        public java.util.List getCriteria() { return Criteria; }
    }

    public class GenericCriteria
    {
        internal string Field;
        internal string Operator;
        internal object Value;

        public string getField() { return Field; }
        public string getOperator() { return Operator; }
        /// <summary>
        /// This stub ignores the index and returns the single stored value for any index, unlike
        /// MPXJ's GenericCriteria, which keeps a separate value for each index.
        /// </summary>
        public object getValue(int index) { return Value; }
    }

    public class ProjectFile
    {
        internal ProjectProperties Properties = new ProjectProperties();
        internal java.util.ArrayList Tasks = new java.util.ArrayList();
        internal java.util.ArrayList Resources = new java.util.ArrayList();
        internal java.util.ArrayList Assignments = new java.util.ArrayList();
        internal java.util.ArrayList Filters = new java.util.ArrayList();

        public ProjectProperties getProjectProperties() { return Properties; }
        public java.util.List getAllTasks() { return Tasks; }
        public java.util.List getAllResources() { return Resources; }
        public java.util.List getAllResourceAssignments() { return Assignments; }
        /// <summary>The task filters; MSPDI files hold none.</summary>
        public java.util.List getTaskFilters() { return Filters; }
    }

    internal static class MpxjDates
    {
        public static java.util.Date Of(DateTime? date)
        {
            return date.HasValue ? new java.util.Date(date.Value) : null;
        }
    }

    internal static class MpxjNumbers
    {
        public static java.lang.Number Of(string value)
        {
            return string.IsNullOrEmpty(value) ? null : new java.lang.Double(double.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// Turns minutes into the unit a duration is shown in, by the project's minutes per day and
    /// week and days per month.
    /// </summary>
    internal class MpxjDurations
    {
        private static readonly Dictionary<int, int> unitOfFormat = new Dictionary<int, int>
        {
            { 3, 0 }, { 4, 7 }, { 5, 1 }, { 6, 8 }, { 7, 2 }, { 8, 9 }, { 9, 3 }, { 10, 10 }, { 11, 4 }, { 12, 11 }, { 19, 5 }, { 20, 13 },
            { 35, 0 }, { 36, 7 }, { 37, 1 }, { 38, 8 }, { 39, 2 }, { 40, 9 }, { 41, 3 }, { 42, 10 }, { 43, 4 }, { 44, 11 }, { 51, 5 }, { 52, 13 }
        };

        private readonly double[] minutesPerUnit;

        public MpxjDurations(MspdiRecord header)
        {
            double day = header["MinutesPerDay"] == null ? 480 : header.Number("MinutesPerDay");
            double week = header["MinutesPerWeek"] == null ? day * 5 : header.Number("MinutesPerWeek");
            double month = day * (header["DaysPerMonth"] == null ? 20 : header.Number("DaysPerMonth"));
            minutesPerUnit = new[] { 1, 60, day, week, month, 1, month * 12, 1, 60, 1440, 10080, 43200, 525600, 1 };
        }

        public static Duration Minutes(double? minutes)
        {
            return minutes.HasValue ? new Duration(minutes.Value, new TimeUnit(0)) : null;
        }

        /// <summary>
        /// Minutes in the unit of an MSPDI duration format (7, days, when none is given).
        /// </summary>
        public Duration InFormat(double? minutes, string durationFormat)
        {
            if (!minutes.HasValue)
            {
                return null;
            }

            int unit;
            if (!unitOfFormat.TryGetValue(durationFormat == null ? 7 : int.Parse(durationFormat), out unit))
            {
                unit = 2;
            }

            return new Duration(minutes.Value / minutesPerUnit[unit], new TimeUnit(unit));
        }

        /// <summary>
        /// A value in tenths of a minute (slack, lag) in days.
        /// </summary>
        public Duration Tenths(string value)
        {
            return string.IsNullOrEmpty(value) ? null : new Duration(double.Parse(value) / 10 / minutesPerUnit[2], new TimeUnit(2));
        }

        /// <summary>
        /// A value in thousandths of a minute (variances) in days.
        /// </summary>
        public Duration Thousandths(string value)
        {
            return string.IsNullOrEmpty(value) ? null : new Duration(double.Parse(value) / 1000 / minutesPerUnit[2], new TimeUnit(2));
        }

        /// <summary>
        /// A link lag in tenths of a minute, in the unit of its lag format.
        /// </summary>
        public Duration Lag(double tenths, int lagFormat)
        {
            return InFormat(tenths / 10, lagFormat.ToString());
        }
    }
}

namespace net.sf.mpxj.mspdi
{
    public class MSPDIReader
    {
        /// <summary>
        /// Reads a Microsoft Project XML file. The task with unique ID 0 is the project summary
        /// row; the others are linked to their outline parents, predecessors and assignments.
        /// </summary>
        public ProjectFile read(string fileName)
        {
            MspdiFile mspdi = MspdiFile.Load(fileName);
            var file = new ProjectFile();
            var units = new MpxjDurations(mspdi.Header);
            file.Properties.Header = mspdi.Header;
            file.Properties.Summary = mspdi.Tasks.FirstOrDefault(t => t.Int("UID") == 0);

            var tasks = new Dictionary<int, Task>();
            var parents = new List<Task>();
            foreach (MspdiRecord record in mspdi.Tasks)
            {
                var task = new Task { Record = record, Units = units };
                tasks[record.Int("UID")] = task;
                file.Tasks.add(task);

                int level = record.Int("OutlineLevel");
                while (parents.Count >= level && parents.Count > 0)
                {
                    parents.RemoveAt(parents.Count - 1);
                }

                if (level > 0 && parents.Count > 0)
                {
                    parents[parents.Count - 1].ChildTasks.add(task);
                }

                parents.Add(task);
            }

            foreach (Task task in tasks.Values)
            {
                foreach (MspdiLink link in task.Record.Links.Where(l => tasks.ContainsKey(l.PredecessorUID)))
                {
                    task.Predecessors.add(new Relation { TargetTask = tasks[link.PredecessorUID], Type = new RelationType(link.Type), Lag = units.Lag(link.LinkLag, link.LagFormat) });
                }
            }

            var resources = new Dictionary<int, Resource>();
            // Unique ID 0 is the blank row of unassigned work, no resource of the project.
            foreach (MspdiRecord record in mspdi.Resources.Where(r => r.Int("UID") != 0))
            {
                var resource = new Resource { Record = record };
                resources[record.Int("UID")] = resource;
                file.Resources.add(resource);
            }

            foreach (MspdiRecord record in mspdi.Assignments.Where(a => tasks.ContainsKey(a.Int("TaskUID")) && resources.ContainsKey(a.Int("ResourceUID"))))
            {
                file.Assignments.add(new ResourceAssignment { Task = tasks[record.Int("TaskUID")], Resource = resources[record.Int("ResourceUID")], Record = record });
            }

            return file;
        }
    }
}
