using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.MSProject;
using pculib;

namespace SPAInternal
{
    /// <summary>
    /// Works Microsoft Project through its object model, and reads the values it hands back. The
    /// forms without an application use the running instance (PCUtil.EnsureValidInstance). The
    /// Try... members give an error message, or an empty string when they succeeded.
    /// </summary>
    public static class ProjectUtils
    {
        /// <summary>
        /// The name of the filter that shows the marked tasks.
        /// </summary>
        public const string MarkedTaskFilterName = "SPA: Marked Tasks";

        public static string TryOpenFile(string fileName, bool readOnly)
        {
            return TryOpenFile((Application)PCUtil.EnsureValidInstance(), fileName, readOnly);
        }

        /// <summary>
        /// Opens the file in the application, or activates it when it is open already.
        /// </summary>
        public static string TryOpenFile(Application application, string fileName, bool readOnly)
        {
            return Try(() => application.FileOpenEx(fileName, readOnly), "Could not open the file '" + fileName + "'");
        }

        /// <summary>
        /// Opens a project of the Project Server that Project is connected to, by its name.
        /// </summary>
        public static string TryOpenProjectServerProject(string projectName)
        {
            return Try(() => PCUtil.EnsureValidInstance().FileOpenEx(@"<>\" + projectName, false), "Could not open the project '" + projectName + "' from Project Server");
        }

        public static PjCalculation GetCalculationSetting()
        {
            return PCUtil.EnsureValidInstance().Calculation;
        }

        public static PjCalculation GetCalculationSetting(Application application)
        {
            return application.Calculation;
        }

        public static bool GetResourceAutoLevelCalculationSetting(Application application)
        {
            return application.AutoLevel;
        }

        public static void ToggleAutoCalculation(bool automatic)
        {
            ToggleAutoCalculation((Application)PCUtil.EnsureValidInstance(), automatic);
        }

        public static void ToggleAutoCalculation(Application application, bool automatic)
        {
            application.Calculation = automatic ? PjCalculation.pjAutomatic : PjCalculation.pjManual;
        }

        public static void ToggleResourceAutoLevelCalculationSetting(Application application, bool autoLevel)
        {
            application.AutoLevel = autoLevel;
        }

        public static void ForceCalculation(Application application)
        {
            application.CalculateAll();
        }

        public static string TryApplyAllTasksFilter()
        {
            return TryFilterApply("All Tasks", false, "", "");
        }

        public static string TryShowAllTasks()
        {
            return Try(() => PCUtil.EnsureValidInstance().OutlineShowAllTasks(), "Could not show all tasks");
        }

        public static string TryFilterApply(string filterName, bool highlight, string value1, string value2)
        {
            return Try(() => PCUtil.EnsureValidInstance().FilterApply(filterName, highlight, value1, value2), "Could not apply the filter '" + filterName + "'");
        }

        public static string TryFilterEdit(string name, bool taskFilter, bool create, bool overwriteExisting, bool parenthesis, string newName, string fieldName, string newFieldName, string test, object value, string operation, bool showInMenu, bool showSummaryTasks)
        {
            return Try(() => PCUtil.EnsureValidInstance().FilterEdit(name, taskFilter, create, overwriteExisting, parenthesis, newName, fieldName, newFieldName, test, value, operation, showInMenu, showSummaryTasks), "Could not edit the filter '" + name + "'");
        }

        /// <summary>
        /// Applies a filter that shows the marked tasks, or with highlight, shows every task and
        /// highlights the marked ones.
        /// </summary>
        public static string RunMarkedTaskFilter(bool highlight)
        {
            string error = TryFilterEdit(MarkedTaskFilterName, true, true, true, false, "", "Marked", "", "equals", "Yes", "And", false, false);
            return string.IsNullOrEmpty(error) ? TryFilterApply(MarkedTaskFilterName, highlight, "", "") : error;
        }

        /// <summary>
        /// Whether the active project offers a task filter of that name.
        /// </summary>
        public static bool FilterExists(string filterName)
        {
            Project project = TryGetActiveProject();
            return project != null && project.TaskFilterList.Contains(filterName);
        }

        public static Project TryGetActiveProject()
        {
            try
            {
                return PCUtil.EnsureValidInstance().ActiveProject;
            }
            catch (Exception ex)
            {
                Globals.Log.WriteLogLine(LogType.Error, ex.ToFormattedExceptionString());
                return null;
            }
        }

        public static Selection TryGetActiveSelection()
        {
            try
            {
                return PCUtil.EnsureValidInstance().ActiveSelection;
            }
            catch (Exception ex)
            {
                Globals.Log.WriteLogLine(LogType.Error, ex.ToFormattedExceptionString());
                return null;
            }
        }

        /// <summary>
        /// Whether the running Project is 2010 (version 14) or later.
        /// </summary>
        public static bool IsProject2010()
        {
            return double.Parse(PCUtil.EnsureValidInstance().Version, CultureInfo.InvariantCulture) >= 14;
        }

        public static bool ActiveProjectHasNewTasksCreatedAsManual()
        {
            Project project = TryGetActiveProject();
            return project != null && project.NewTasksCreatedAsManual;
        }

        /// <summary>
        /// The full path of a file, as Project names an open file (its FullName).
        /// </summary>
        public static string GetFullyQualifiedName(string fileName)
        {
            return Path.GetFullPath(fileName);
        }

        /// <summary>
        /// A number as Project hands it back; 0 for "NA", an empty value or text that is no
        /// number.
        /// </summary>
        public static double ParseProjectDouble(object value)
        {
            double result;
            if (value == null || !double.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), NumberStyles.Any, CultureInfo.CurrentCulture, out result))
            {
                return 0;
            }

            return result;
        }

        public static int ParseProjectInt(object value)
        {
            return (int)Math.Round(ParseProjectDouble(value));
        }

        /// <summary>
        /// A date as Project hands it back; DateTime.MinValue for "NA", an empty value or text
        /// that is no date.
        /// </summary>
        public static DateTime ParseProjectDate(object value)
        {
            if (value is DateTime)
            {
                return (DateTime)value;
            }

            DateTime result;
            if (value == null || !DateTime.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), CultureInfo.CurrentCulture, DateTimeStyles.None, out result))
            {
                return DateTime.MinValue;
            }

            return result;
        }

        /// <summary>
        /// A yes/no value as Project hands it back: true, "Yes", "True" or a number other than 0.
        /// </summary>
        public static bool ParseProjectBool(object value)
        {
            if (value is bool)
            {
                return (bool)value;
            }

            string text = Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";
            return text.Equals("yes", StringComparison.OrdinalIgnoreCase) || text.Equals("true", StringComparison.OrdinalIgnoreCase) || ParseProjectDouble(value) != 0;
        }

        private static string Try(Func<bool> action, string failure)
        {
            try
            {
                return action() ? "" : failure + ".";
            }
            catch (Exception ex)
            {
                Globals.Log.WriteLogLine(LogType.Error, failure + ": " + ex.ToFormattedExceptionString());
                return failure + ": " + ex.Message;
            }
        }
    }

    public static class OfficeUtils
    {
        /// <summary>
        /// Shows Project and brings its window to the front.
        /// </summary>
        public static void ForceProjectToForeground(Application application)
        {
            application.Visible = true;
            if (application.ActiveProject != null)
            {
                application.WindowActivate(application.ActiveProject.FullName, Type.Missing, Type.Missing);
            }
        }
    }
}
