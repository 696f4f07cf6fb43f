// Stand-in for Microsoft Project's interop assembly (Microsoft.Office.Interop.MSProject): Microsoft
// Project is a host program that is not rebuilt here. The application opens Microsoft Project XML
// files (MSPDI), keeps the task filters ("All Tasks" and those made with FilterEdit, one field test
// each), applies one of them, and selects the tasks that the applied filter shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Mspdi;

namespace Microsoft.Office.Interop.MSProject
{
    public enum PjCalculation
    {
        pjManual = 0,
        pjAutomatic = -1
    }

    public interface _MSProject
    {
        Application Application { get; }
        Project ActiveProject { get; }
        Projects Projects { get; }
        Selection ActiveSelection { get; }
        PjCalculation Calculation { get; set; }
        bool AutoLevel { get; set; }
        bool Visible { get; set; }
        string Version { get; }
        void CalculateAll();
        bool FileOpenEx(object Name, object ReadOnly);
        bool WindowActivate(object WindowName, object DialogID, object TopPane);
        bool FilterApply(object Name, object Highlight, object Value1, object Value2);
        bool FilterEdit(object Name, object TaskFilter, object Create, object OverwriteExisting, object Parenthesis, object NewName, object FieldName, object NewFieldName, object Test, object Value, object Operation, object ShowInMenu, object ShowSummaryTasks);
        bool OutlineShowAllTasks();
        bool SelectAll();
        bool SelectSheet();
        bool SelectRow(object Row, object RowRelative);
    }

    public interface Application : _MSProject
    {
    }

    public class ApplicationClass : Application
    {
        private class FilterTest
        {
            public string Field;
            public string Test;
            public string Value;
        }

        private readonly Dictionary<string, List<FilterTest>> filters = new Dictionary<string, List<FilterTest>>(StringComparer.OrdinalIgnoreCase) { { "All Tasks", new List<FilterTest>() } };
        private readonly Projects projects = new Projects();
        private string appliedFilter = "All Tasks";
        private bool highlight;

        public ApplicationClass()
        {
            Calculation = PjCalculation.pjAutomatic;
        }

        public Project ActiveProject { get; private set; }
        public Selection ActiveSelection { get; private set; }
        public PjCalculation Calculation { get; set; }
        public bool AutoLevel { get; set; }
        public bool Visible { get; set; }

        public Projects Projects
        {
            get { return projects; }
        }

        public Application Application
        {
            get { return this; }
        }

        /// <summary>
        /// The version of Project that the stand-in answers as: 2010.
        /// </summary>
        public string Version
        {
            get { return "14.0"; }
        }

        /// <summary>
        /// Schedules the added tasks of every open project: only added tasks are scheduled.
        /// </summary>
        public void CalculateAll()
        {
            foreach (Project project in projects.Items)
            {
                project.TaskList.Where(t => t.Added).ToList().ForEach(project.ScheduleAddedTask);
            }
        }

        /// <summary>
        /// Opens a Microsoft Project XML file, or activates it when it is open already. A name of
        /// the form "&lt;&gt;\Name" is a project of the Project Server that Project is connected to:
        /// the file Name.xml in the folder that the environment variable MSPROJECT_SERVER_FOLDER
        /// names.
        /// </summary>
        public bool FileOpenEx(object Name, object ReadOnly)
        {
            string name = Convert.ToString(Name);
            bool onServer = name.StartsWith(@"<>\");
            string fullName = onServer ? name : Path.GetFullPath(name);
            string file = onServer ? Path.Combine(Environment.GetEnvironmentVariable("MSPROJECT_SERVER_FOLDER") ?? "", name.Substring(3) + ".xml") : fullName;
            Project open = projects.Items.FirstOrDefault(p => string.Equals(p.FullName, fullName, StringComparison.OrdinalIgnoreCase));
            if (open == null)
            {
                if (!File.Exists(file))
                {
                    throw new COMException("The file \"" + Name + "\" was not found.");
                }

                open = new Project(MspdiFile.Load(file), fullName, onServer ? name.Substring(3) : Path.GetFileName(fullName), ReadOnly is bool && (bool)ReadOnly) { Application = this };
                projects.Items.Add(open);
            }

            Activate(open);
            return true;
        }

        /// <summary>
        /// Activates the window of the open project with that full name, file name or path.
        /// </summary>
        public bool WindowActivate(object WindowName, object DialogID, object TopPane)
        {
            string name = Convert.ToString(WindowName);
            Project project = projects.Items.FirstOrDefault(p => string.Equals(p.FullName, name, StringComparison.OrdinalIgnoreCase) || string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(p.FullName, Path.GetFullPath(name), StringComparison.OrdinalIgnoreCase));
            if (project == null)
            {
                throw new COMException("There is no window named \"" + name + "\".");
            }

            Activate(project);
            return true;
        }

        /// <summary>
        /// Applies a task filter; with Highlight every task stays shown.
        /// </summary>
        public bool FilterApply(object Name, object Highlight, object Value1, object Value2)
        {
            string name = Convert.ToString(Name);
            if (!filters.ContainsKey(name))
            {
                throw new COMException("The filter \"" + name + "\" does not exist.");
            }

            appliedFilter = name;
            highlight = Highlight is bool && (bool)Highlight;
            return true;
        }

        /// <summary>
        /// Creates a filter of one test (Create), replacing one of the same name when
        /// OverwriteExisting, or adds a test to an existing filter. The field is FieldName, or
        /// NewFieldName when FieldName is empty.
        /// </summary>
        public bool FilterEdit(object Name, object TaskFilter, object Create, object OverwriteExisting, object Parenthesis, object NewName, object FieldName, object NewFieldName, object Test, object Value, object Operation, object ShowInMenu, object ShowSummaryTasks)
        {
            string name = Convert.ToString(Name);
            var test = new FilterTest
            {
                Field = string.IsNullOrEmpty(Convert.ToString(FieldName)) ? Convert.ToString(NewFieldName) : Convert.ToString(FieldName),
                Test = Convert.ToString(Test),
                Value = Convert.ToString(Value, CultureInfo.InvariantCulture)
            };
            if (typeof(Task).GetProperty(test.Field) == null)
            {
                throw new COMException("The field \"" + test.Field + "\" does not exist.");
            }

            if (Create is bool && (bool)Create)
            {
                if (filters.ContainsKey(name) && !(OverwriteExisting is bool && (bool)OverwriteExisting))
                {
                    throw new COMException("The filter \"" + name + "\" already exists.");
                }

                filters[name] = new List<FilterTest> { test };
            }
            else
            {
                if (!filters.ContainsKey(name))
                {
                    throw new COMException("The filter \"" + name + "\" does not exist.");
                }

                filters[name].Add(test);
            }

            return true;
        }

        public bool OutlineShowAllTasks()
        {
            return true;
        }

        /// <summary>
        /// Selects every task that the applied filter shows.
        /// </summary>
        public bool SelectAll()
        {
            ActiveSelection = ActiveProject == null ? null : new Selection(new Tasks(ActiveProject, ActiveProject.TaskList.Where(Shown)), this);
            return true;
        }

        public bool SelectSheet()
        {
            return SelectAll();
        }

        /// <summary>
        /// Selects the task in the given row (counted from 1) of the tasks shown.
        /// </summary>
        public bool SelectRow(object Row, object RowRelative)
        {
            Task task = ActiveProject.TaskList.Where(Shown).ElementAt(Convert.ToInt32(Row) - 1);
            ActiveSelection = new Selection(new Tasks(ActiveProject, new[] { task }), this);
            return true;
        }

        internal string[] FilterNames()
        {
            return filters.Keys.ToArray();
        }

        internal void Activate(Project project)
        {
            ActiveProject = project;
            ActiveSelection = null;
        }

        private bool Shown(Task task)
        {
            return highlight || filters[appliedFilter].All(test => Passes(task, test));
        }

        private static bool Passes(Task task, FilterTest test)
        {
            object value = typeof(Task).GetProperty(test.Field).GetValue(task, null);
            int comparison;
            double number;
            if (value is bool)
            {
                comparison = ((bool)value).CompareTo(string.Equals(test.Value, "yes", StringComparison.OrdinalIgnoreCase) || string.Equals(test.Value, "true", StringComparison.OrdinalIgnoreCase));
            }
            else if (value is DateTime)
            {
                comparison = ((DateTime)value).CompareTo(DateTime.Parse(test.Value, CultureInfo.InvariantCulture));
            }
            else if (!(value is string) && value != null && double.TryParse(test.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            {
                comparison = Convert.ToDouble(value, CultureInfo.InvariantCulture).CompareTo(number);
            }
            else
            {
                comparison = string.Compare(Convert.ToString(value, CultureInfo.InvariantCulture), test.Value, StringComparison.OrdinalIgnoreCase);
            }

            switch (test.Test)
            {
                case "does not equal":
                    return comparison != 0;
                case "is greater than":
                    return comparison > 0;
                case "is greater than or equal to":
                    return comparison >= 0;
                case "is less than":
                    return comparison < 0;
                case "is less than or equal to":
                    return comparison <= 0;
                case "contains":
                    return Convert.ToString(value, CultureInfo.InvariantCulture).IndexOf(test.Value, StringComparison.OrdinalIgnoreCase) >= 0;
                case "equals":
                    return comparison == 0;
                default:
                    return true;
            }
        }
    }
}
