using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using Microsoft.Office.Interop.MSProject;
using Task = Microsoft.Office.Interop.MSProject.Task;
using Microsoft.Win32;
using pculib;
using SPACommon;
using SPACommon.Field;
using SPACommon.Objects;
using SPAInternal;
using SPAInternal.Objects;
using System.Collections.Generic;
using System.Linq;

namespace ProjectTaskDriver
{
    /// <summary>
    /// The project task provider. Contains the logic for extractipon and conversion of the MS Project 
    /// datatypes.
    /// </summary>
    public class ProjectTaskProvider : ITaskProvider
    {
        /// <summary>
        /// The last error.
        /// </summary>
        public string LastError { get; private set; }

        /// <summary>
        /// The had error.
        /// </summary>
        public bool HadError { get; private set; }

        /// <summary>
        /// The object instance.
        /// </summary>
        [SuppressMessage("Microsoft.StyleCop.CSharp.DocumentationRules", "SA1600:ElementsMustBeDocumented", Justification = "Reviewed. Suppression is OK here.")]
        private readonly object missing = Type.Missing;

        private readonly PCUtil pcUtils = new PCUtil();

        /// <summary>
        /// Gets the path to the image that represents this
        /// Provider.<br/>
        /// Icon size 16px x 16px
        /// </summary>
        /// <value>Custom Microsoft's Project icon.</value>
        public string ImageFilename
        {
            get
            {
                // Pack URI to a resource inside the SPAInternal assembly.
                return "/SPAInternal;component/assets/images/project-icon.png";
            }
        }

        // signals if the filter run is enabled in this set
        /// <summary>
        /// Gets a value indicating whether can run filter.
        /// </summary>
        public bool CanRunFilter
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether deprecated.
        /// </summary>
        public bool Deprecated
        {
            get
            {
                return true;
            }
        }

        // Listener
        /// <summary>
        /// Gets or sets extraction update.
        /// </summary>
        public EventHandler<TaskExtractionArgs> ExtractionUpdate { get; set; }

        /// <summary>
        /// Gets or sets error tasks.
        /// </summary>
        public List<ErrorTask> ErrorTasks { get; set; }

        /// <summary>
        /// Gets unique ID of the task in string format
        /// </summary>
        /// <value></value>
        public string Id
        {
            get
            {
                // Identifies this provider; ConvertTasks passes it to
                // ExtractedTaskInformation.FromProject.
                return "E42E8CE9-86BB-4e9a-9241-A5DA8D04CCD7";
            }
        }

        /// <summary>
        /// Determines if this ITaskProvider is only available in the Belrovel Project Analyzer Professional
        /// version.
        /// </summary>
        /// <value>false</value>
        public bool IsProFeature
        {
            get
            {
            return false;
            }
        }

        /// <summary>
        /// Provides the name of the ITaskProvider.
        /// </summary>
        /// <value>The friendly name describing the ProjecttTaskProvider for usage by the user.</value>
        public string ProviderName
        {
            get { return "Legacy Microsoft Project File"; }
        }

        /// <summary>
        /// The clear all listeners.
        /// </summary>
        public void ClearAllListeners()
        {
            this.ExtractionUpdate = null;
        }

        /// <summary>
        ///  Converts the given Microsoft Project tasks file to the internal representations.<br/>
        ///  Transforms the tasks and populates the given collection parameter with the converted result.
        ///  (Internal usage representation).
        /// </summary>
        /// <param name="tasksByProject">Empty collection that will be populated with the result.</param>
        /// <param name="projectSet">Collection of all Projects to convert.</param>
        /// <returns>A value indicating success or failure of the operation.</returns>
        public bool ConvertTasks(Dictionary<ExtractedTaskInformation, List<IBelrovelTask>> tasksByProject,
            Dictionary<string, ProjectInformation> projectInfo, ProjectSetPackage projectSet, Dictionary<ExtractedTaskInformation, List<string>> externalTaskUIDsByProject)
        {
            ClearError();
            bool failed = false;
            _MSProject application = PCUtil.EnsureValidInstance();
            // Read once before the loop, so each finally restores the user's setting rather than
            // the off state set for the previous project.
            PjCalculation existingCalculationSetting = ProjectUtils.GetCalculationSetting();

            foreach (ProjectFileSet projectItem in projectSet.ProjectItems)
            {
                // Holds the UIDs left visible by Project's global prefilter for this project; it
                // stays empty when that prefilter is not used.
                Dictionary<string, string> filteredTasks = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                string fileName = projectItem.FileName;

                if (this.ExtractionUpdate != null)
                {
                    this.ExtractionUpdate(this, new TaskExtractionArgs() { ProjectName = RenderItemShortName(projectItem.CreateProjectItemData()), StatusText = "Beginning extraction", TaskExtracted = false, NewFile = true });
                }

                var extractedTasks = new List<IBelrovelTask>();
                var projectItemData = new ProjectItemData();
                projectItemData.Name = projectItem.FileName;
                projectItemData.ProjectData = projectItem.Identifier;

                ExtractedTaskInformation extractionInfo = ExtractedTaskInformation.FromProject(projectItem, this.Id, true);
                // This runs before the try block, so an exception from it leaves ConvertTasks at
                // once; calculation has not been turned off yet at this point.
                extractionInfo.ProjectInformation = GetProjectInformation(projectItemData);

                try
                {
                    // Calculation stays off while tasks are read; the finally block decides
                    // whether to turn it back on.
                    ProjectUtils.ToggleAutoCalculation(false);

                    // A placeholder set works on the project already active in Project, so for it
                    // no file is opened and no window is activated.
                    if (!projectSet.CurrentProjectPlaceHolder)
                    {
                        string returnValueOfOpenFile = ProjectUtils.TryOpenFile(fileName, false);
                        if (!string.IsNullOrEmpty(returnValueOfOpenFile))
                        {
                            failed = true;
                            LastError = returnValueOfOpenFile;
                            HadError = true;
                            return false;
                        }
                    }

                    // Try turning off any (global, project, group) filters currently on the requested projects
                    string filterResult = ProjectUtils.TryApplyAllTasksFilter();
                    // Filters are cleared and all tasks shown before SelectAll, so the selection
                    // covers every task rather than what a saved view hid. Any failure message
                    // ends the whole conversion.
                    if (!string.IsNullOrEmpty(filterResult))
                    {
                        failed = true;
                        LastError = filterResult;
                        HadError = true;
                        return false;
                    }

                    filterResult = ProjectUtils.TryShowAllTasks();
                    if (!string.IsNullOrEmpty(filterResult))
                    {
                        failed = true;
                        HadError = true;
                        LastError = filterResult;
                        return false;
                    }

                    FilterItem projectFilter = null;
                    FilterEvaluator evaluator = null;
                    // With a prefilter, either an SPA filter is evaluated later against each
                    // converted task, or Project's own prefilter runs now and the UIDs it leaves
                    // visible are captured in filteredTasks for ConvertTask.
                    if (projectItem.UsingPrefilter)
                    {
                        if (projectItem.UseSPAFilter)
                        {
                            FilterItemManager filterItemManager = new FilterItemManager();
                            var filterItems = filterItemManager.GetFilterItems();
                            // Exact, case-sensitive name match; the first item with that name
                            // wins.
                            projectFilter = filterItems.Where(p => p.Name == projectItem.CustomFilterName).FirstOrDefault();
                            if (projectFilter == null)
                            {
                                LastError = "Could not find or load prefilter item named: " + projectItem.CustomFilterName;
                                return false;
                            }

                            evaluator = new FilterEvaluator(projectFilter);
                        }
                        else
                        {
                            filterResult = ProjectTaskHelper.RunProjectGlobalPrefilter(projectItem);
                            if (!string.IsNullOrEmpty(filterResult))
                            {
                                this.HadError = true;
                                this.LastError = filterResult;
                                failed = true;
                                return false;
                            }

                            application.SelectAll();
                            if (application.ActiveSelection != null && application.ActiveSelection.Tasks != null)
                            {
                                foreach (Task taskFilter in application.ActiveSelection.Tasks)
                                {
                                    // The dictionary serves as a set of UIDs. Add throws on a
                                    // repeated UID, which fails this project through the catch
                                    // below.
                                    filteredTasks.Add(taskFilter.UniqueID.ToString(), taskFilter.UniqueID.ToString());
                                }
                            }
                        }
                    }

                    Dictionary<string, IBelrovelTask> taskDictionary = new Dictionary<string, IBelrovelTask>(StringComparer.OrdinalIgnoreCase);
                    DateTime projectStatusDate = DateTime.MinValue;

                    if (!projectSet.CurrentProjectPlaceHolder)
                    {
                        // Activates the file's window so ActiveProject and ActiveSelection below
                        // refer to this file.
                        application.WindowActivate(fileName, missing, missing);
                    }
                                      
                    // An unset date comes back as the text "NA"; then the status date stays
                    // DateTime.MinValue, and that value is stamped on every kept task.
                    if (application.ActiveProject.StatusDate != null && application.ActiveProject.StatusDate.ToString() != "NA")
                    {
                        projectStatusDate = Convert.ToDateTime(application.ActiveProject.StatusDate);
                    }

                    // Keyed by file name; when the same file appears twice in the set, the first
                    // entry is kept.
                    if (!projectInfo.ContainsKey(fileName))
                    {
                        ProjectInformation pInfo = GetProjectInformation(projectItem.CreateProjectItemData());
                        projectInfo.Add(fileName, pInfo);
                    }

                    application.SelectAll();
                    if (application.ActiveSelection == null || application.ActiveSelection.Tasks == null)
                    {
                        this.HadError = true;
                        this.LastError = "Error obtaining the active selection.";
                        return false;
                    }

                    // An empty project fails the whole call, including any projects after it.
                    if (application.ActiveSelection.Tasks == null || application.ActiveSelection.Tasks.Count == 0)
                    {
                        this.HadError = true;
                        this.LastError = "No tasks found to analyze";
                        return false;
                    }

                    if (projectSet.CurrentProjectPlaceHolder)
                    {
                        // For a placeholder the set takes the name of the active project.
                        projectSet.ProjectSetName = application.ActiveProject.Name;
                    }

                    if (this.ExtractionUpdate != null)
                    {
                        // TaskCount counts every selected entry, including null entries and tasks
                        // the SPA filter later drops.
                        this.ExtractionUpdate(this, new TaskExtractionArgs() { ProjectName = RenderItemShortName(projectItem.CreateProjectItemData()), TaskExtracted = false, TaskCount = application.ActiveSelection.Tasks.Count });
                    }

                    Task lastTask = null;
                    string qualifier = ProjectUtils.GetFullyQualifiedName(fileName);
                    ProjectUtils.ToggleAutoCalculation(false);
                    foreach (Task task in application.ActiveSelection.Tasks)
                    {
                        if (task != null)
                        {
                            lastTask = task;
                            IBelrovelTask result = null;
                            string id = task.UniqueID.ToString();
                            // A task already registered as an outline child of an earlier task is
                            // reused instead of being converted again. Either way it is still
                            // considered for extractedTasks on this iteration.
                            if (taskDictionary.ContainsKey(id))
                            {
                                result = taskDictionary[id];
                                string s = "Converted Task: " + result.Name + ", found as a child.  UID: " + result.UniqueID;
                                Globals.Log.WriteLogLine(LogType.Debug, s);
                            }
                            else
                            {
                                string msg = "Converting Task: " + task.Name + "  UID: " + id;
                                Globals.Log.WriteLogLine(LogType.Debug, msg);
                                result = this.ConvertTask(task, fileName, filteredTasks);

                                if (this.ExtractionUpdate != null)
                                {
                                    if (result.HadError)
                                    {
                                        this.ExtractionUpdate(this, new TaskExtractionArgs() { HadError = true, StatusText = result.LastMessage });
                                    }
                                    else if (result.HadWarning)
                                    {
                                        this.ExtractionUpdate(this, new TaskExtractionArgs() { HadWarning = true, StatusText = result.LastMessage });
                                    }
                                    else
                                    {
                                        this.ExtractionUpdate(this, new TaskExtractionArgs() { ProjectName = fileName, TaskExtracted = true, StatusText = "Extracted task: " + result.Name });
                                        this.ExtractionUpdate(this, new TaskExtractionArgs() { HadWarning = false, StatusText = result.LastMessage });
                                    }
                                }

                                AddToTaskDictionary(id, taskDictionary, result);
                            }

                            // The final ID has the form "<qualified file name>|<Project UID>";
                            // with a qualified name "X" and UID 42 it becomes "X|42".
                            // taskDictionary keeps the bare id, so its lookups on later iterations
                            // are unaffected.
                            result.UniqueID = qualifier + "|" + id;
                            Globals.Log.WriteLogLine(LogType.Debug, "Task converted, final unique ID: " + result.UniqueID);

                            if (result != null)
                            {
                                bool shouldAddTask = true;
                                // Only the SPA prefilter is applied here; the global prefilter
                                // result reaches ConvertTask through filteredTasks. Without a
                                // prefilter every converted task is kept.
                                if (projectItem.UsingPrefilter && projectItem.UseSPAFilter)
                                {
                                    if (projectFilter != null)
                                    {
                                        shouldAddTask = evaluator.Evaluate(result);
                                    }
                                }

                                if (shouldAddTask)
                                {
                                    // Only kept tasks receive the project status date.
                                    result.StatusDate = projectStatusDate;
                                    extractedTasks.Add(result);
                                }
                            }
                        }
                    }

                    if (this.ExtractionUpdate != null)
                    {
                        this.ExtractionUpdate(this, new TaskExtractionArgs() { ProjectName = RenderItemShortName(projectItem.CreateProjectItemData()), TaskExtracted = false, LastTask = true, StatusText = "Extracting task" + lastTask.Name });
                    }

                    // Added even when no task was kept, so every project that gets this far has an
                    // entry.
                    tasksByProject.Add(extractionInfo, extractedTasks);

                    if (extractedTasks.Count() > 0)
                    {
                        // Only level-1 tasks start the tree; deeper tasks are reached through
                        // recursion. This runs after the SPA filter, so a task that filter dropped
                        // is absent from every OutlineChildren list.
                        var topLevelTasks = extractedTasks.Where(task => task.OutlineLevel == 1).ToList();
                        foreach (IBelrovelTask task in topLevelTasks)
                        {
                            this.BuildOutlineChildren(task, extractedTasks);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception fails only the current project; the loop continues with the
                    // next one, but the method still returns false at the end.
                    this.HadError = true;
                    failed = true;
                    this.LastError = ex.ToFormattedExceptionString();
                }
                finally
                {
                    //Restores autocalculation if SPA application is stopped
                    if (existingCalculationSetting == PjCalculation.pjAutomatic)
                    {
                        // The finally block also runs for every early return inside try, so a
                        // project that fails part way still gets calculation back. It is turned on
                        // only when it was automatic before the method started.
                        ProjectUtils.ToggleAutoCalculation(true);
                    }
                }
            }

            // The result is true only when no project failed. The early returns inside the loop
            // give false directly and skip any remaining projects.
            return !failed;
        }

        /// <summary>
        /// Collects every task after the parent in list order until one sits at or above the
        /// parent's outline level, so OutlineChildren receives all descendants, not only direct
        /// children. For levels A1, B2, C3, D2, E1 the call for A adds B, C and D, and the
        /// recursive call for B adds C. The list must be in Project's outline order for this to
        /// hold.
        /// </summary>
        private void BuildOutlineChildren(IBelrovelTask parent, List<IBelrovelTask> list)
        {
            // The parent is found by UniqueID; if no entry matches, SkipWhile consumes the whole
            // list and nothing is added.
            List<IBelrovelTask> childTasksFromList = list.SkipWhile(p => p.UniqueID != parent.UniqueID).Skip(1).TakeWhile(p => p.OutlineLevel > parent.OutlineLevel).ToList();
            if (childTasksFromList != null && childTasksFromList.Count() > 0)
            {
                foreach (var task in childTasksFromList)
                {
                    // A child already present by UniqueID is not added again, so repeated calls on
                    // the same parent add nothing twice.
                    if (parent.OutlineChildren.Where(p => p.UniqueID == task.UniqueID).Count() == 0)
                    {
                        parent.OutlineChildren.Add(task);
                    }

                    // Recursing on the sublist limits each deeper search to the current parent's
                    // descendants.
                    this.BuildOutlineChildren(task, childTasksFromList);
                }
            }
        }

        /// <returns>A task object that represents the task that is currently selected; null if no tasks are selected in Project</returns>
        public IBelrovelTask GetSelectedTask()
        {
            // Returns a task only when exactly one task is selected; no selection or several give
            // null.
            IBelrovelTask returnValue = null;
            Selection currentSelection = ProjectUtils.TryGetActiveSelection();
            if (currentSelection != null)
            {
                if (currentSelection.Tasks != null)
                {
                    if (currentSelection.Tasks.Count == 1)
                    {
                        ProjectTask task = new ProjectTask(ProjectUtils.IsProject2010());
                        task.Initialize();
                        // COM collections are one-based, so Tasks[1] is the single selected task.
                        if (task.Convert(currentSelection.Tasks[1], ((_MSProject)currentSelection.Application).ActiveProject.FullName, 0, null, false))
                        {
                            returnValue = task.Copy() as IBelrovelTask;
                            // Prefixes the ID with UniqueQualifier in the "qualifier|id" form.
                            returnValue.UniqueID = returnValue.UniqueQualifier + "|" + returnValue.UniqueID;
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Converts a Microsoft Project's Tasks to the internal representation.
        /// </summary>
        /// <param name="task">The original task.</param>
        /// <param name="fileName">Filename of the original Project file.</param>
        /// <returns>Project Task in internal representation format.</returns>
        private IBelrovelTask ConvertTask(object task, string fileName, Dictionary<string, string> filteredTasks)
        {
            // Returns null when Convert reports failure.
            IBelrovelTask returnValue = null;
            ProjectTask converted = new ProjectTask(ProjectUtils.IsProject2010());
            converted.Initialize();
            if (converted.Convert(task, fileName, 0, filteredTasks, false))
            {
                returnValue = converted.Copy() as IBelrovelTask;
            }

            return returnValue;
        }

        /// <summary>
        /// The perform filter on tasks.
        /// </summary>
        /// <param name="tasks">
        /// The tasks.
        /// </param>
        /// <param name="highlightTasks">
        /// The highlight tasks.
        /// </param>
        /// <param name="JustificationField">
        /// The justification Field.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool PerformFilterOnTasks(List<string> tasks, bool highlightTasks, string JustificationField)
        {
            var result = true;
            this.ClearError();
            Globals.Log.WriteLogLine(LogType.Info, "# of tasks to filter: " + tasks.Count);
            Globals.Log.WriteLogLine(LogType.Info, "Performing a filter on the following tasks:");
            tasks.ForEach((p) => { Globals.Log.WriteLogLine(LogType.Info, "Task Item: " + p); });
            _MSProject project = PCUtil.EnsureValidInstance();
            if (project != null)
            {
                if (result)
                {
                    // Case-insensitive set of the requested IDs; duplicates in tasks are dropped.
                    // Entries are compared with keys of the form "<FullName>|<UID>" built below.
                    Dictionary<string, string> selectedTasks = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (string uniqueID in tasks)
                    {
                        if (!selectedTasks.ContainsKey(uniqueID))
                        {
                            selectedTasks.Add(uniqueID, uniqueID);
                        }
                    }

                    PjCalculation existingCalculationSetting = ProjectUtils.GetCalculationSetting();
                    // Recreated on every call, so it holds only tasks that failed in this run.
                    ErrorTasks = new List<ErrorTask>();
                    try
                    {
                        // Calculation is off while marks change and is restored in finally only if
                        // it was automatic. Failures to clear filters or show all tasks are
                        // ignored here, unlike in ConvertTasks.
                        ProjectUtils.ToggleAutoCalculation(false);
                        // Try turning off any project filters currently on the requested projects
                        ProjectUtils.TryApplyAllTasksFilter();
                        ProjectUtils.TryShowAllTasks();
                        project.SelectAll();
                        if (project.ActiveSelection == null || project.ActiveSelection.Tasks == null)
                        {
                            // Returns success without marking anything; finally still restores
                            // calculation, but the filter steps after the try are skipped.
                            return true;
                        }

                        foreach (Task task in project.ActiveSelection.Tasks)
                        {
                            if (task != null)
                            {
                                try
                                {
                                    string file = project.ActiveProject.FullName;
                                    // A FullName starting with "<>\" loses those three characters
                                    // before the key is built: "<>\Plan" becomes "Plan", giving
                                    // the key "Plan|17" for UID 17.
                                    if (file.Substring(0, 3) == @"<>\")
                                    {
                                        file = file.Substring(3, file.Length - 3);
                                    }
                                    var uuid = file + "|" + task.UniqueID;
                                    Globals.Log.WriteLogLine(LogType.Debug, "Looking for task ID: " + uuid);
                                    Globals.Log.WriteLogLine(LogType.Debug, "Task dictionary contains: " + string.Join(", ", selectedTasks.Keys.ToArray()));
                                    if (selectedTasks.ContainsKey(uuid))
                                    {
                                        Globals.Log.WriteLogLine(LogType.Debug, "About to mark task: " + uuid + " true");
                                        // Every visible task is either marked or unmarked, so
                                        // marks from an earlier run do not carry into the
                                        // marked-task filter applied afterwards.
                                        task.Marked = true;
                                    }
                                    else
                                    {
                                        Globals.Log.WriteLogLine(LogType.Debug, "About to mark task: " + uuid + " false");
                                        // A failure to clear a mark is ignored for that task only.
                                        try
                                        {
                                            task.Marked = false;
                                        }
                                        catch (Exception)
                                        {
                                        }
                                    }
                                }
                                catch (COMException)
                                {
                                    // A COM failure while reading or marking the task records it
                                    // in ErrorTasks, and the loop moves on to the next task.
                                    this.ErrorTasks.Add(new ErrorTask(task.UniqueID.ToString(), task.Project, task.Name));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Other exceptions are only logged; the method still returns true.
                        Globals.Log.WriteLogLine(LogType.Error, ex.ToFormattedExceptionString(false));
                    }
                    finally
                    {
                        //Restores autocalculation if SPA application is stopped
                        if (existingCalculationSetting == PjCalculation.pjAutomatic)
                        {
                            ProjectUtils.ToggleAutoCalculation(true);
                        }
                    }

                    // Runs after calculation is restored: All Tasks is applied first, then the
                    // marked-task filter, then Project is brought to the foreground.
                    this.ApplyAllTasksFilter();
                    ProjectUtils.RunMarkedTaskFilter(highlightTasks);
                    OfficeUtils.ForceProjectToForeground((Microsoft.Office.Interop.MSProject.Application)project);
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the given filterName on the given projectItem
        /// </summary>
        /// <param name="projectItemData"></param>
        /// <param name="filterName"></param>
        /// <returns></returns>
        public List<IBelrovelTask> RunFilter(ProjectItemData projectItemData, string filterName)
        {
            ClearError();
            // Null means the filter was not found or an exception came before the list was
            // created. An exception during the loop returns the tasks collected so far, with
            // LastError set.
            List<IBelrovelTask> result = null;

            try
            {
                ProjectUtils.TryOpenFile(projectItemData.Name, false);
                if (!ProjectUtils.FilterExists(filterName))
                {
                    LastError = "Filter: " + filterName + " does not exist";
                    return result;
                }

                ProjectUtils.TryFilterApply(filterName, false, String.Empty, String.Empty);

                _MSProject project = PCUtil.EnsureValidInstance();
                project.SelectAll();

                string fileName = ProjectUtils.GetFullyQualifiedName(projectItemData.Name);

                result = new List<IBelrovelTask>();

                foreach (Task task in project.ActiveSelection.Tasks)
                {
                    if (task != null)
                    {
                        var convert = new ProjectTask(ProjectUtils.IsProject2010());
                        convert.Initialize();
                        convert.Convert(task, projectItemData.Name, 0, null, false);
                        // Same "file|UID" form as ConvertTasks, with the file part from
                        // GetFullyQualifiedName.
                        convert.UniqueID = fileName + "|" + convert.UniqueID;
                        result.Add(convert);
                    }
                }
            }
            catch (Exception ex)
            {
                LastError = ex.ToFormattedExceptionString();
            }

            return result;
        }

        /// <summary>
        /// Applies the filter to the active project without opening a file. With an empty
        /// filteredList it returns the number of tasks the filter leaves selected; otherwise it
        /// counts only those whose bare UID, without a file prefix, is in filteredList. Returns 0
        /// when the filter is missing or on error.
        /// </summary>
        public int CountByFilter(string filterName, List<string> filteredList)
        {
            ClearError();

            int result = 0;
            try
            {
                _MSProject project = PCUtil.EnsureValidInstance();

                if (!ProjectUtils.FilterExists(filterName))
                {
                    LastError = "Filter: " + filterName + " does not exist";
                    return 0;
                }

                project.FilterApply(filterName, false, String.Empty, String.Empty);
                // Selects the whole sheet so ActiveSelection holds every row the filter left
                // visible.
                project.SelectSheet();

                if (filteredList.IsNullOrEmpty())
                {
                    // This count includes null entries, which the branch below skips.
                    result = project.ActiveSelection.Tasks == null ? 0 : project.ActiveSelection.Tasks.Count;
                }
                else
                {
                    if (project.ActiveSelection != null && project.ActiveSelection.Tasks != null)
                    {
                        foreach (Task task in project.ActiveSelection.Tasks)
                        {
                            if (task != null)
                            {
                                if (filteredList.Contains(task.UniqueID.ToString()))
                                {
                                    result++;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LastError = ex.ToFormattedExceptionString();
            }

            return result;
        }

        /// <summary>
        /// Tells driver if the configuration settings form is available.
        /// </summary>
        /// <value>false</value>
        /// <remarks>MS Project Driver doesn't have configuration settings available.</remarks>
        public bool HasCustomSettings
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The show custom settings form.
        /// </summary>
        /// <param name="settings">
        /// The settings.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        /// <exception cref="NotSupportedException">
        /// </exception>
        public bool ShowCustomSettingsForm(ref Dictionary<string, string> settings)
        {
            // Throws on every call; HasCustomSettings returns false.
            throw new NotSupportedException();
        }

        // Tells driver if default settings are available.  This tells the list box
        // to check the setting box by default
        /// <summary>
        /// Gets a value indicating whether has default settings.
        /// </summary>
        public bool HasDefaultSettings
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the name of an item based on the settings. (For UI display)
        /// </summary>
        /// <param name="projectItemData">
        /// The project Item Data.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string RenderItemName(ProjectItemData projectItemData)
        {
            return projectItemData.Name;
        }

        /// <summary>
        /// The render item short name.
        /// </summary>
        /// <param name="projectItemData">
        /// The project item data.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        public string RenderItemShortName(ProjectItemData projectItemData)
        {
            return Path.GetFileNameWithoutExtension(projectItemData.Name.RemoveInvalidDirectoryChars());
        }

        /// <summary>
        /// This function returns a dictionary of all the settings that can be set
        /// by the enduser, with their default values.
        /// </summary>
        /// <returns>
        /// Returns the default settings of the provider.
        /// </returns>
        /// <exception cref="NotSupportedException">
        /// </exception>
        [SuppressMessage("Microsoft.Design", 
			"CA1024:UsePropertiesWhereAppropriate", 
			Justification="The function proposed is not here for the use of a simple variable or function that just requires it's for this purpose.")]
        public Dictionary<string, string> GetDefaultSettings()
        {
            // Throws on every call; HasDefaultSettings returns false.
            throw new NotSupportedException();
        }

        /// <summary>
        /// returns false, override basetask default method
        /// </summary>
        /// <param name="settings">
        /// The settings.
        /// </param>
        /// <returns>
        /// Boolean value determining the initialization was successful or not.
        /// </returns>
        [SuppressMessage("Microsoft.Usage",
			"CA1801:ReviewUnusedParameters", 
			MessageId = "settings", 
			Justification = "Reviewed. Suppression is OK here.")]
        public bool Initialize(Dictionary<string, string> settings)
        {
            return false;
        }

        /// <summary>
        /// Pops the file open dialog to select .mpp critieria.
        /// </summary>
        /// <param name="projects">The project that will be populated with the result.</param>
        /// <returns>Boolean value determining the extraction was successful or not.</returns>
        public bool SelectProjects(ref List<ProjectItemData> projects)
        {
            // Appends one entry per chosen file to projects, keeping existing entries; a cancelled
            // dialog returns false and leaves the list untouched.
            OpenFileDialog dialog = new OpenFileDialog();
            bool returnValue = false;

            dialog.Filter = "Project Files (*.mpp)|*.mpp;";
            dialog.Multiselect = true;
            bool? dialogResult = dialog.ShowDialog();
            if (dialogResult.GetValueOrDefault() && dialogResult.HasValue)
            {
                foreach (string file in dialog.FileNames)
                {
                    projects.Add(new ProjectItemData()
                    {
                        Name = file
                    });
                }

                returnValue = true;
            }
            return returnValue;
        }
        #region ITaskProvider Members

        /// <summary>
        /// Returns a Project Information based on the given FileName
        /// </summary>
        /// <param name="projectItemData">
        /// The project item data; its name is the path and file name of the project
        /// </param>
        /// <returns></returns>
        public ProjectInformation GetProjectInformation(ProjectItemData projectItemData)
        {
            // Opens the file and then reads every value from ActiveProject; when the file cannot be
            // opened there is no information, and the open error is the last error.
            _MSProject project = PCUtil.EnsureValidInstance();
            ProjectInformation pInfo = new ProjectInformation();

            string error = ProjectUtils.TryOpenFile(projectItemData.Name, false);
            if (!string.IsNullOrEmpty(error))
            {
                LastError = error;
                HadError = true;
                return null;
            }

            DateTime projectStatusDate = DateTime.MinValue;
            // As in ConvertTasks, "NA" marks an unset date; such dates keep their defaults, which
            // for StatusDate is MinValue.
            if (project.ActiveProject.StatusDate != null && project.ActiveProject.StatusDate.ToString() != "NA")
            {
                projectStatusDate = Convert.ToDateTime(project.ActiveProject.StatusDate);
            }

            pInfo.StatusDate = projectStatusDate;

            if (project.ActiveProject.Start != null && project.ActiveProject.Start.ToString() != "NA")
            {
                pInfo.StartDate = Convert.ToDateTime(project.ActiveProject.Start);
            }

            if (project.ActiveProject.Finish != null && project.ActiveProject.Finish.ToString() != "NA")
            {
                pInfo.FinishDate = Convert.ToDateTime(project.ActiveProject.Finish);
            }

            if (project.ActiveProject.BaselineStart != null && project.ActiveProject.BaselineStart.ToString() != "NA")
            {
                pInfo.BaselineStartDate = Convert.ToDateTime(project.ActiveProject.BaselineStart);
            }

            if (project.ActiveProject.BaselineFinish != null && project.ActiveProject.BaselineFinish.ToString() != "NA")
            {
                pInfo.BaselineFinishDate = Convert.ToDateTime(project.ActiveProject.BaselineFinish);
            }

            // Durations get no "NA" check; they are converted straight to double.
            if (project.ActiveProject.BaselineDuration != null)
            {
                pInfo.BaselineDuration = Convert.ToDouble(project.ActiveProject.BaselineDuration);
            }

            if (project.ActiveProject.Duration != null)
            {
                pInfo.Duration = Convert.ToDouble(project.ActiveProject.Duration);
            }

            pInfo.ProjectName = project.ActiveProject.Name;
            pInfo.LastModificationDate = ProjectUtils.ParseProjectDate(project.ActiveProject.LastSaveDate);
            // DayDuration and TaskProvider are set only when the open succeeded.
            if (string.IsNullOrEmpty(error))
            {
                pInfo.DayDuration = project.ActiveProject.HoursPerDay;
                pInfo.TaskProvider = this;
            }

            if (ProjectUtils.IsProject2010())
            {
                pInfo.NewTasksCreatedAsManual = ProjectUtils.ActiveProjectHasNewTasksCreatedAsManual();
            }

            // One ProjectResource is appended to ResourceList per resource in the project.
            foreach (Resource r in project.ActiveProject.Resources)
            {
                pInfo.ResourceList.Add(new ProjectResource(r));
            }

            return pInfo;
        }

        /// <summary>
        /// The get field value.
        /// </summary>
        /// <param name="fieldDefinition">
        /// The field definition.
        /// </param>
        /// <param name="task">
        /// The task.
        /// </param>
        /// <returns>
        /// The <see cref="object"/>.
        /// </returns>
        public object GetFieldValue(CriteriaFieldDefinition fieldDefinition, IBelrovelTask task)
        {
            return ProjectTaskDriverUtils.ExtractProjectField(fieldDefinition, task);
        }

        // Determines if the driver settings are valid

        /// <summary>
        /// The is configured.
        /// </summary>
        /// <param name="settings">
        /// The settings.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool IsConfigured(Dictionary<string, string> settings)
        {
            return true;
        }

        /// <summary>
        /// The project to foreground.
        /// </summary>
        private void ProjectToForeground()
        {
            _MSProject project = PCUtil.EnsureValidInstance();
            OfficeUtils.ForceProjectToForeground(project.Application);
        }

        /// <summary>
        /// Sets the active project
        /// </summary>
        public bool SetActiveProject(ProjectItemData projectItemData)
        {
            _MSProject project = PCUtil.EnsureValidInstance();

            // Full names are compared case-insensitively. An already open file is activated,
            // otherwise the file is opened; true is returned either way.
            foreach (Project p in project.Projects)
            {
                if (p.FullName.ToLower() == projectItemData.Name.ToLower())
                {
                    p.Activate();
                    return true;
                }
            }

            ProjectUtils.TryOpenFile(projectItemData.Name, false);
            return true;
        }

        /// <summary>
        /// The get filter list.
        /// </summary>
        /// <param name="projectItemData">
        /// The project item data.
        /// </param>
        /// <returns>
        /// The <see cref="List{T}"/> of <see cref="string"/>.
        /// </returns>
        public List<string> GetFilterList(ProjectItemData projectItemData)
        {
            // Returns an empty list when there is no Project instance, no active project or no
            // task filter list.
            var strings = new List<string>();
            _MSProject project = PCUtil.EnsureValidInstance();
            if (project != null)
            {
                ProjectUtils.TryOpenFile(projectItemData.Name, false);
                Project activeProject = ProjectUtils.TryGetActiveProject();
                if (activeProject != null)
                {
                    if (activeProject.TaskFilterList != null)
                    {
                        foreach (string filterString in activeProject.TaskFilterList)
                        {
                            strings.Add(filterString);
                        }
                    }
                }
            }

            return strings;
        }

        /// <summary>
        /// The apply all tasks filter.
        /// </summary>
        private void ApplyAllTasksFilter()
        {
            _MSProject project = PCUtil.EnsureValidInstance();
            // Creates an "All Tasks" filter, with a criterion that Name does not equal empty, when
            // the active project has none, then applies it.
            if (!FilterExists("All Tasks"))
            {
                project.FilterEdit("All Tasks", true, true, true, false, String.Empty, "Name", String.Empty, "does not equal", string.Empty, String.Empty, false, true);
            }

            project.FilterApply("All Tasks", false, string.Empty, string.Empty);
        }

        /// <summary>
        /// The filter exists.
        /// </summary> 
        /// <param name="filterName">
        /// The filter name.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool FilterExists(string filterName)
        {
            bool result = false;
            _MSProject project = PCUtil.EnsureValidInstance();
            // Exact, case-sensitive match against the active project's task filter names.
            foreach (string filter in project.ActiveProject.TaskFilterList)
            {
                if (filter == filterName)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// The add to task dictionary.
        /// </summary>
        /// <param name="projectUniqueId">
        /// The project unique id.
        /// </param>
        /// <param name="taskDictionary">
        /// The task dictionary.
        /// </param>
        /// <param name="convertedTask">
        /// The converted task.
        /// </param>
        private void AddToTaskDictionary(string projectUniqueId, Dictionary<string, IBelrovelTask> taskDictionary, IBelrovelTask convertedTask)
        {
            // Registers the task and then, recursively, every outline child under the child's own
            // UniqueID; existing keys are kept. The lookup in ConvertTasks finds a child only when
            // its UniqueID equals the bare id string used there.
            if (!taskDictionary.ContainsKey(projectUniqueId))
            {
                taskDictionary.Add(projectUniqueId, convertedTask);
            }

            if (convertedTask.OutlineChildren != null && convertedTask.OutlineChildren.Count > 0)
            {
                foreach (IBelrovelTask outlineChild in convertedTask.OutlineChildren)
                {
                    this.AddToTaskDictionary(outlineChild.UniqueID, taskDictionary, outlineChild);
                }
            }
        }

        /// <summary>
        /// The create filter.
        /// </summary>
        /// <param name="name">
        /// The name.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        [SuppressMessage("Microsoft.StyleCop.CSharp.ReadabilityRules", "SA1129:DoNotUseDefaultValueTypeConstructors", Justification = "Reviewed. Suppression is OK here.")]
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1129:DoNotUseDefaultValueTypeConstructors", Justification = "Reviewed. Suppression is OK here.")]
        private bool CreateFilter(string name)
        {
            _MSProject application = PCUtil.EnsureValidInstance();

            // "SPA: Effort Tasks" gets two criteria joined by "And": Duration greater than 0, then
            // Summary equals no, added by the second call with Create set to false. Only this name
            // returns true; the other two names create their filter and return false, and any
            // other name does nothing.
            if (name == "SPA: Effort Tasks")
            {
                application.FilterEdit(name, true, true, true, false, String.Empty, "Duration", string.Empty, "is greater than", 0, "And", false, false);
                application.FilterEdit(name, true, false, true, false, String.Empty, string.Empty, "Summary", "equals", "no", "And", false, false);
                return true;
            }
            else if (name == ProjectUtils.MarkedTaskFilterName)
            {
                application.FilterEdit(name, true, true, true, false, String.Empty, "Marked", string.Empty, "equals", "Yes", "And", false, false);
            }

            if (name == "SPA: All Tasks")
            {
                application.FilterEdit(name, true, true, true, false, String.Empty, String.Empty, "Name", String.Empty, "does not equal", string.Empty, false, true);
            }

            return false;
        }

        /// <summary>
        /// The get custom fields.
        /// </summary>
        /// <returns>
        /// The <see cref="List{T}"/> of <see cref="CriteriaFieldDefinition"/>.
        /// </returns>
        public List<CriteriaFieldDefinition> GetCustomFields()
        {
            ProjectCriteriaManager manager = new ProjectCriteriaManager();
            // Sorted by Name.
            return manager.GetUserFields().OrderBy(p => p.Name).ToList();
        }
#endregion

        /// <summary>
        /// Clear the LastError to Blank
        /// </summary>
        private void ClearError()
        {
            // HadError is left unchanged, so a flag set by an earlier call stays set.
            LastError = "";
        }
    }
}
