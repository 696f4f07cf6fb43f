namespace ProjectTaskDriver
{
    using System.Collections.Generic;
    using Microsoft.Office.Interop.MSProject;
    using TaskRow = ProjectTaskDriver.ProjectService.ProjectDataSet.TaskRow;
    using TaskDataTable = ProjectTaskDriver.ProjectService.ProjectDataSet.TaskDataTable;
    using ProjectResourceRow = ProjectTaskDriver.ProjectService.ProjectDataSet.ProjectResourceRow;
    using ProjectResourceDataTable = ProjectTaskDriver.ProjectService.ProjectDataSet.ProjectResourceDataTable;

    /// <summary>
    /// Provides extensions/helpers for the Project API and business objects.
    /// </summary>
    public static class ProjectExtensions
    {
        #region Interop Extensions

        /// <summary>
        /// Converts a collection of tasks to a simple task list.
        /// </summary>
        /// <param name="tasks">The tasks to convert.</param>
        /// <returns>The converted task list.</returns>
        public static List<Task> ToList(this Tasks tasks)
        {
            // The Interop Tasks collection can't be used with LINQ directly, so it is copied into
            // a generic list.
            List<Task> taskList = new List<Task>();

            // Enumerating the Tasks collection may yield null entries for blank rows in the
            // desktop project, and these are kept.
            foreach (Task task in tasks)
            {
                taskList.Add(task);
            }

            return taskList;
        }

        #endregion // Interop Extensions

        #region Business Object Extensions

        /// <summary>
        /// Converts a collection of tasks to a simple task list.
        /// </summary>
        /// <param name="taskRows">The tasks to convert.</param>
        /// <returns>The converted task list.</returns>
        public static List<TaskRow> ToList(this TaskDataTable taskRows)
        {
            // A typed DataTable enumerates as plain DataRow objects, so each row is cast to
            // TaskRow here; an empty table gives an empty list.
            List<TaskRow> taskList = new List<TaskRow>();

            foreach (TaskRow taskRow in taskRows)
            {
                taskList.Add(taskRow);
            }

            return taskList;
        }

        /// <summary>
        /// Converts a collection of project resources to a simple resource list.
        /// </summary>
        /// <param name="resourceRows">The project resources to convert.</param>
        /// <returns>The converted resource list.</returns>
        public static List<ProjectResourceRow> ToList(this ProjectResourceDataTable resourceRows)
        {
            // Copies the rows, so deleting or adding rows in the table later does not change this
            // list.
            List<ProjectResourceRow> resourceList = new List<ProjectResourceRow>();

            foreach (ProjectResourceRow resourceRow in resourceRows)
            {
                resourceList.Add(resourceRow);
            }

            return resourceList;
        }

        #endregion // Business Object Extensions
    }
}
