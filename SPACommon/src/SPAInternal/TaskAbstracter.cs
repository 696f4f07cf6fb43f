using System;
using System.Collections.Generic;
using SPACommon;
using SPACommon.Objects;

namespace SPAInternal
{
    /// <summary>
    /// Runs the provider of a project set over its projects, as the tools ask for them. Errors are
    /// collected in ErrorList, progress is passed on through TaskExtractionEvent.
    /// </summary>
    public class TaskAbstracter
    {
        public TaskAbstracter()
        {
            ErrorList = new List<string>();
        }

        public event EventHandler<TaskExtractionArgs> TaskExtractionEvent;

        public List<string> ErrorList { get; private set; }

        /// <summary>
        /// The information of each project of the set, by file name; null when the provider is
        /// not found or a project cannot be read (the provider's error, or the exception it threw,
        /// goes into ErrorList).
        /// </summary>
        public Dictionary<string, ProjectInformation> GetProjectInformation(ProjectSetItem projectSetItem)
        {
            ITaskProvider provider = GetProvider(projectSetItem);
            if (provider == null)
            {
                return null;
            }

            var result = new Dictionary<string, ProjectInformation>();
            foreach (ProjectFileSet projectFile in projectSetItem.ProjectFiles)
            {
                ProjectInformation info;
                try
                {
                    info = provider.GetProjectInformation(projectFile.CreateProjectItemData());
                }
                catch (Exception ex)
                {
                    ErrorList.Add(ex.Message);
                    return null;
                }

                if (info == null)
                {
                    ErrorList.Add(provider.LastError);
                    return null;
                }

                result[projectFile.FileName] = info;
            }

            return result;
        }

        /// <summary>
        /// Extracts the tasks of every project of the given sets into tasksByProject, and their
        /// information into projectInfo. False, with the provider's error, when one set fails.
        /// </summary>
        public bool ExtractTasks(Dictionary<ExtractedTaskInformation, List<IBelrovelTask>> tasksByProject, Dictionary<string, ProjectInformation> projectInfo, List<ProjectSetItem> projectSetItems)
        {
            foreach (ProjectSetItem projectSetItem in projectSetItems)
            {
                ITaskProvider provider = GetProvider(projectSetItem);
                if (provider == null)
                {
                    return false;
                }

                var package = new ProjectSetPackage
                {
                    ProjectSetName = projectSetItem.Name,
                    CurrentProjectPlaceHolder = projectSetItem.CurrentProjectPlaceHolder,
                    ProjectItems = projectSetItem.ProjectFiles
                };

                EventHandler<TaskExtractionArgs> previous = provider.ExtractionUpdate;
                provider.ExtractionUpdate = OnExtractionUpdate;
                provider.ErrorTasks = new List<ErrorTask>();
                bool converted;
                try
                {
                    converted = provider.ConvertTasks(tasksByProject, projectInfo, package, new Dictionary<ExtractedTaskInformation, List<string>>());
                }
                finally
                {
                    provider.ExtractionUpdate = previous;
                }

                if (!converted)
                {
                    ErrorList.Add(provider.LastError);
                    return false;
                }
            }

            return true;
        }

        private ITaskProvider GetProvider(ProjectSetItem projectSetItem)
        {
            ITaskProvider provider = TaskProviderPluginManager.Instance.GetTaskProviderById(projectSetItem.TaskProviderId);
            if (provider == null)
            {
                ErrorList.Add("No task provider with the Id " + projectSetItem.TaskProviderId + " was found.");
            }

            return provider;
        }

        private void OnExtractionUpdate(object sender, TaskExtractionArgs args)
        {
            if (TaskExtractionEvent != null)
            {
                TaskExtractionEvent(sender, args);
            }
        }
    }
}
