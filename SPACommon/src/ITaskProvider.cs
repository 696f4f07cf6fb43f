using System;
using System.Collections.Generic;
using SPACommon.Objects;

namespace SPACommon
{
    /// <summary>
    /// A source of schedules: it reads the projects of a project set into tasks and project
    /// information, and shows results back in its own application. The host finds providers
    /// through TaskProviderPluginManager, initializes each with its saved settings and identifies
    /// it by Id.
    /// </summary>
    public interface ITaskProvider
    {
        string Id { get; }

        string ProviderName { get; }

        bool IsProFeature { get; }

        string LastError { get; }

        bool HadError { get; }

        bool Deprecated { get; }

        string ImageFilename { get; }

        EventHandler<TaskExtractionArgs> ExtractionUpdate { get; set; }

        List<ErrorTask> ErrorTasks { get; set; }

        void ClearAllListeners();

        bool ConvertTasks(Dictionary<ExtractedTaskInformation, List<IBelrovelTask>> tasksByProject, Dictionary<string, ProjectInformation> projectInfo, ProjectSetPackage projectSet, Dictionary<ExtractedTaskInformation, List<string>> externalTaskUIDsByProject);

        ProjectInformation GetProjectInformation(ProjectItemData projectItem);

        bool SelectProjects(ref List<ProjectItemData> projects);

        bool PerformFilterOnTasks(List<string> tasks, bool highlightTasks, string justificationField);

        bool SetActiveProject(ProjectItemData projectItem);

        List<IBelrovelTask> RunFilter(ProjectItemData projectItem, string filterName);

        List<string> GetFilterList(ProjectItemData projectItem);

        int CountByFilter(string filterName, List<string> filteredIds);

        bool CanRunFilter { get; }

        IBelrovelTask GetSelectedTask();

        bool HasCustomSettings { get; }

        bool ShowCustomSettingsForm(ref Dictionary<string, string> settings);

        bool HasDefaultSettings { get; }

        Dictionary<string, string> GetDefaultSettings();

        bool IsConfigured(Dictionary<string, string> settings);

        bool Initialize(Dictionary<string, string> settings);

        string RenderItemName(ProjectItemData projectItemData);

        string RenderItemShortName(ProjectItemData projectItemData);

        List<CriteriaFieldDefinition> GetCustomFields();

        object GetFieldValue(CriteriaFieldDefinition fieldDefinition, IBelrovelTask task);
    }
}
