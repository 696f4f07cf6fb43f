// Stand-in for Microsoft Project's interop assembly (Microsoft.Office.Interop.MSProject): the tasks,
// resources and pay rates of a project opened from a Microsoft Project XML file. Field values are
// what Project's object model hands back: dates or "NA", durations, work and slack in minutes,
// costs as numbers, flags as booleans, constraint types by Project's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mspdi;

namespace Microsoft.Office.Interop.MSProject
{
    public enum PjAccrueAt
    {
        pjStart = 1,
        pjEnd = 2,
        pjProrated = 3
    }

    public enum PjResourceTypes
    {
        pjResourceTypeMaterial = 1,
        pjResourceTypeWork = 0,
        pjResourceTypeCost = 2
    }

    /// <summary>
    /// The fields that GetField reads, by Project's field numbers.
    /// </summary>
    public enum PjField
    {
        pjTaskActive = 188744959,
        pjTaskManual = 188744960,
        pjTaskWarning = 188744962,
        pjTaskStartText = 188744965,
        pjTaskFinishText = 188744966,
        pjTaskDurationText = 188744967,
        pjTaskBaselineStartText = 188744979,
        pjTaskBaselineFinishText = 188744980,
        pjTaskBaselineDurationText = 188744981,
        pjTaskScheduledStart = 188745018,
        pjTaskScheduledFinish = 188745019,
        pjTaskScheduledDuration = 188745020
    }

    /// <summary>
    /// The values of one task or resource, by field name.
    /// </summary>
    public abstract partial class FieldRecord
    {
        internal readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        internal object Get(string name)
        {
            object value;
            return Values.TryGetValue(name, out value) ? value : null;
        }

        internal virtual void Set(string name, object value)
        {
            Values[name] = value;
        }

        internal string Text(string name)
        {
            return Convert.ToString(Get(name), CultureInfo.CurrentCulture) ?? "";
        }

        internal double Number(string name)
        {
            object value = Get(name);
            return value == null ? 0 : Convert.ToDouble(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A date, or "NA" when there is none, as Project gives it.
        /// </summary>
        internal static object DateOrNA(DateTime? date)
        {
            return date.HasValue ? (object)date.Value : "NA";
        }

        internal static DateTime? AsDate(object value)
        {
            return value is DateTime ? (DateTime?)value : null;
        }
    }

    /// <summary>
    /// The items of a collection of the object model, in order.
    /// </summary>
    public abstract class ItemCollection<T> : IEnumerable
    {
        internal readonly List<T> Items = new List<T>();

        public int Count
        {
            get { return Items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return Items.GetEnumerator();
        }
    }

    public class PayRate
    {
        public object StandardRate { get; internal set; }
        public object OvertimeRate { get; internal set; }
        public object CostPerUse { get; internal set; }
        public object EffectiveDate { get; internal set; }
    }

    public class PayRates : ItemCollection<PayRate>
    {
    }

    public partial class Resource : FieldRecord
    {
        public int UniqueID { get; internal set; }
        public PjAccrueAt AccrueAt { get; internal set; }
        public PjResourceTypes Type { get; internal set; }
        public PayRates PayRates { get; internal set; }
    }

    public class Resources : ItemCollection<Resource>
    {
    }

    /// <summary>
    /// A link from a predecessor: Type 0 FF, 1 FS, 2 SF, 3 SS; the lag in minutes, shown in the
    /// unit of LagFormat.
    /// </summary>
    internal class TaskLink
    {
        public Task Predecessor;
        public Task Successor;
        public int Type;
        public double LagMinutes;
        public int LagFormat;
    }

    public partial class Task : FieldRecord
    {
        internal Project Owner;
        internal Task Parent;
        internal readonly List<Resource> AssignedResources = new List<Resource>();

        public int ID { get; internal set; }
        public int UniqueID { get; internal set; }
        public short OutlineLevel { get; internal set; }

        /// <summary>
        /// The tasks directly below this one in the outline.
        /// </summary>
        public Tasks OutlineChildren
        {
            get { return new Tasks(Owner, Owner.TaskList.Where(t => t.Parent == this)); }
        }

        public Resources Resources
        {
            get
            {
                var resources = new Resources();
                resources.Items.AddRange(AssignedResources);
                return resources;
            }
        }

        public string ResourceNames
        {
            get { return string.Join(",", AssignedResources.Select(r => r.Name)); }
        }

        /// <summary>
        /// The predecessors as Project writes them: ID, then the type and lag where they are not
        /// a plain finish-to-start, e.g. "3", "4SS", "5FS+2d", "6FF-4h".
        /// </summary>
        public string Predecessors
        {
            get { return Links(Owner.Links.Where(l => l.Successor == this), l => l.Predecessor.ID); }
        }

        public string Successors
        {
            get { return Links(Owner.Links.Where(l => l.Predecessor == this), l => l.Successor.ID); }
        }

        public string UniqueIDPredecessors
        {
            get { return Links(Owner.Links.Where(l => l.Successor == this), l => l.Predecessor.UniqueID); }
        }

        public string UniqueIDSuccessors
        {
            get { return Links(Owner.Links.Where(l => l.Predecessor == this), l => l.Successor.UniqueID); }
        }

        public string WBSPredecessors
        {
            get { return string.Join(",", Owner.Links.Where(l => l.Successor == this).Select(l => l.Predecessor.WBS)); }
        }

        public string WBSSuccessors
        {
            get { return string.Join(",", Owner.Links.Where(l => l.Predecessor == this).Select(l => l.Successor.WBS)); }
        }

        /// <summary>
        /// The text that Project shows for the field.
        /// </summary>
        public string GetField(PjField field)
        {
            switch (field)
            {
                case PjField.pjTaskManual:
                    return Flag("Manual") ? "Manually Scheduled" : "Auto Scheduled";
                case PjField.pjTaskActive:
                    return Values.ContainsKey("Active") && !Flag("Active") ? "No" : "Yes";
                case PjField.pjTaskWarning:
                    return "No";
                case PjField.pjTaskDurationText:
                case PjField.pjTaskScheduledDuration:
                    return DurationText(Get("Duration"));
                case PjField.pjTaskBaselineDurationText:
                    return DurationText(Get("BaselineDuration"));
                case PjField.pjTaskStartText:
                case PjField.pjTaskScheduledStart:
                    return DateText(Get("Start"));
                case PjField.pjTaskFinishText:
                case PjField.pjTaskScheduledFinish:
                    return DateText(Get("Finish"));
                case PjField.pjTaskBaselineStartText:
                    return DateText(Get("BaselineStart"));
                case PjField.pjTaskBaselineFinishText:
                    return DateText(Get("BaselineFinish"));
                default:
                    return "";
            }
        }

        public void Delete()
        {
            Owner.TaskList.Remove(this);
            Owner.Links.RemoveAll(l => l.Predecessor == this || l.Successor == this);
        }

        /// <summary>
        /// Under automatic calculation, setting the duration, constraint type or constraint date of
        /// a task added through Tasks.Add schedules it: it starts on its constraint date and
        /// finishes after its duration in working days; its total slack runs to the project's
        /// finish. Under manual calculation only CalculateAll schedules it.
        /// </summary>
        internal override void Set(string name, object value)
        {
            base.Set(name, value);
            if (Added && Owner.Application.Calculation == PjCalculation.pjAutomatic && (name == "Duration" || name == "ConstraintDate" || name == "ConstraintType"))
            {
                Owner.ScheduleAddedTask(this);
            }
        }

        internal bool Added;

        internal bool Flag(string name)
        {
            object value = Get(name);
            return value is bool ? (bool)value : "yes".Equals(value as string, StringComparison.OrdinalIgnoreCase);
        }

        private string Links(IEnumerable<TaskLink> links, Func<TaskLink, int> id)
        {
            return string.Join(",", links.Select(l =>
            {
                string type = new[] { "FF", "FS", "SF", "SS" }[l.Type];
                string text = id(l).ToString();
                if (l.LagMinutes != 0)
                {
                    return text + type + (l.LagMinutes > 0 ? "+" : "") + Owner.LagText(l.LagMinutes, l.LagFormat);
                }

                return l.Type == 1 ? text : text + type;
            }).ToArray());
        }

        private string DurationText(object minutes)
        {
            return minutes == null ? "" : (Convert.ToDouble(minutes, CultureInfo.CurrentCulture) / Owner.MinutesPerDay).ToString("0.##", CultureInfo.CurrentCulture) + " days";
        }

        private static string DateText(object date)
        {
            return date is DateTime ? ((DateTime)date).ToString("ddd M/d/yy", CultureInfo.InvariantCulture) : "NA";
        }
    }

    public class Tasks : IEnumerable
    {
        private readonly Project owner;
        private readonly List<Task> items;

        internal Tasks(Project owner, IEnumerable<Task> items)
        {
            this.owner = owner;
            this.items = items.ToList();
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// The task at a position counted from 1.
        /// </summary>
        public Task this[object index]
        {
            get { return items[Convert.ToInt32(index) - 1]; }
        }

        /// <summary>
        /// Adds a task at the end of the project.
        /// </summary>
        public Task Add(object Name, object Before)
        {
            return owner.AddTask(Convert.ToString(Name));
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
