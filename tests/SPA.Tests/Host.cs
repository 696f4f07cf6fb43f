using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;
using Xunit;

namespace SPA.Tests
{
    /// <summary>
    /// The host's part that the tests share: a project set of one project for a provider, read
    /// through TaskAbstracter, and the test data.
    /// </summary>
    internal static class Host
    {
        public static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
        }

        public static ProjectSetItem ProjectSet(ITaskProvider provider, ProjectFileSet projectFile)
        {
            var projectSet = new ProjectSetItem { TaskProviderId = provider.Id };
            projectSet.ProjectFiles.Add(projectFile);
            return projectSet;
        }

        /// <summary>
        /// The tasks read, or null when the abstracter failed; its errors are then in its ErrorList.
        /// </summary>
        public static List<IBelrovelTask> TryExtract(ProjectSetItem projectSet, TaskAbstracter abstracter)
        {
            var tasksByProject = new Dictionary<ExtractedTaskInformation, List<IBelrovelTask>>();
            return abstracter.ExtractTasks(tasksByProject, new Dictionary<string, ProjectInformation>(), new List<ProjectSetItem> { projectSet })
                ? tasksByProject.Values.Single() : null;
        }

        /// <summary>
        /// The tasks read; the test fails with the abstracter's errors when they cannot be read.
        /// </summary>
        public static List<IBelrovelTask> Extract(ProjectSetItem projectSet, TaskAbstracter abstracter = null)
        {
            abstracter = abstracter ?? new TaskAbstracter();
            List<IBelrovelTask> tasks = TryExtract(projectSet, abstracter);
            Assert.True(tasks != null, string.Join(" ", abstracter.ErrorList));
            return tasks;
        }
    }
}
