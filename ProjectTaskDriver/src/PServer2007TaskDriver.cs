/*
 * Reads project plans from a Project Server through its PSI web services and turns their tasks
 * into IBelrovelTask objects, and drives the desktop Microsoft Project client through COM to open
 * plans, apply filters and mark tasks. Initialize copies a settings dictionary into properties,
 * and DoLogin logs in once per set of settings, by Windows or forms authentication, then points
 * the project, custom-field and calendar services at the same server with the same credentials.
 * ConvertTasks picks one of two paths: ConvertUsingPSI builds tasks from the dataset that
 * ReadProject returns, after swapping its task UIDs for published ones from an extension service,
 * while ConvertUsingCOM opens the plan in Project and converts the tasks of the active selection.
 * Both paths add one task list per project to the caller's dictionary and report progress through
 * ExtractionUpdate. Failures are recorded in HadError and LastError, which ClearError resets at
 * the start of most public calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;
using System.Windows.Controls;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.Office.Interop.MSProject;
using Microsoft.Office.Project.Server.Library;
using SPAInternal;
using SPAInternal.Objects;
using SPACommon;
using ProjectTaskDriver.ProjectLoginService;
using ProjectTaskDriver.ProjectServiceCustomFields;
using ProjectTaskDriver.ProjectServiceCalendar;
using ProjectTaskDriver.ViewModels;
using ProjectTaskDriver.ProjectLoginForms;
using ProjectTaskDriver.ProjectService;
using Task = Microsoft.Office.Interop.MSProject.Task;
using SPACommon.Objects;
using System.Diagnostics;
using Project = Microsoft.Office.Interop.MSProject.Project;
using DurationFormat = Microsoft.Office.Project.Server.Library.Task.DurationFormat;
using System.Reflection;
using System.Data;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Task provider for Project Server. One instance keeps the login state, the SOAP service
    /// clients and several caches between calls, so Initialize must run before the other members,
    /// and the service clients only get their address and credentials from a successful DoLogin.
    /// </summary>
    public class PServer2007TaskDriver : ITaskProvider
    {
        /// <summary>
        /// Client of the PSI project service. DoLogin sets its Url and its credentials or cookies,
        /// so calls made before a successful login do not reach the server.
        /// </summary>
        private ProjectService.Project projectClient = new ProjectService.Project();
        private LoginWindows loginClient = new LoginWindows();
        private LoginForms loginForms = new LoginForms();
        private CustomFields customFieldsService = new CustomFields();
        private ProjectServiceCalendar.Calendar calendarService = new ProjectServiceCalendar.Calendar();
        /// <summary>
        /// One cookie container shared by the forms login and, after it succeeds, by the project,
        /// custom-field and calendar services, so that they reuse the session cookie that the login
        /// call obtained.
        /// </summary>
        private CookieContainer cookies = new CookieContainer();
        /// <summary>
        /// Set to true by DoLogin after a successful login and set back to false by Initialize, so
        /// the next call after new settings logs in again.
        /// </summary>
        private bool loggedIn;
        /// <summary>
        /// Checked by PerformFilterOnTasks; while it is false, filtering is refused with an
        /// explanatory message in LastError.
        /// </summary>
        private bool canFilter = true;
        private pculib.PCUtil pcUtil = new pculib.PCUtil();
        /// <summary>
        /// Custom field definitions, read from the server on the first GetFieldValue call and then
        /// kept for the life of the instance.
        /// </summary>
        private CustomFieldDataSet cfds;
        /// <summary>
        /// Task custom field values of the last project that GetFieldValue read; its DataSet is the
        /// ProjectDataSet, whose project row tells which project it belongs to.
        /// </summary>
        private ProjectDataSet.TaskCustomFieldsDataTable cfdt;

        /// <summary>
        /// Calendar names keyed by calendar UID. It is filled by BuildCalendars and passed to every
        /// ProjectServerTask that ConvertTask builds, so it is null until the PSI path has called
        /// BuildCalendars.
        /// </summary>
        private Dictionary<Guid, string> calendarNamesByUid;

        #region Custom

        /// <summary>
        /// Chooses LoginWindows or LoginForms in DoLogin, and whether the services get default
        /// credentials or the shared cookies.
        /// </summary>
        public ProjectServerAuthenticationType AuthenticationType { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Base address of the server. DoLogin puts it in front of each "/_vti_bin/psi/..." service
        /// path, and RenderItemName puts it in front of item names.
        /// </summary>
        public string ProjectServer { get; set; }
        /// <summary>
        /// Selects PublishedStore when true and WorkingStore when false for every ReadProject call,
        /// and gives the published flag passed to GetPublishedUid.
        /// </summary>
        public bool Published { get; set; }
        /// <summary>
        /// Passed to RunMarkedTaskFilter by PerformFilterOnTasks.
        /// </summary>
        public bool HighlightTasks { get; set; }
        /// <summary>
        /// When true, ConvertTasks takes the PSI path and ConvertTask builds ProjectServerTask
        /// objects; when false, the COM path with ProjectTask objects.
        /// </summary>
        public bool ServerBasedExtension { get; set; }
        /// <summary>
        /// Base address of the extension service. CreateServiceClient appends a slash when it is
        /// missing and then the service file name.
        /// </summary>
        public string PSIAddress { get; set; }
        #endregion Custom

        #region Implementation

        public string Id
        {
            // Fixed GUID string that identifies this provider;
            // ExtractedTaskInformation.FromProject receives it for every project converted.
            get { return "{0C55248B-1F8C-4422-8E7B-9D6D56BEEE7B}"; }
        }

        public bool IsProFeature
        {
            get { return true; }
        }

        public string ProviderName
        {
            get { return "Project Server 2007/2010"; }
        }

        /// <summary>
        /// Message of the last failure, set to an empty string by ClearError.
        /// </summary>
        public string LastError
        {
            get;
            private set;
        }

        public bool HadError
        {
            get;
            private set;
        }

        /// <summary>
        /// Progress callback; every raise in this class first checks it for null, so leaving it
        /// unset only silences progress.
        /// </summary>
        public EventHandler<TaskExtractionArgs> ExtractionUpdate
        {
            get;
            set;
        }

        /// <summary>
        /// Rebuilt by each PerformFilterOnTasks call with the tasks whose Marked flag could not be
        /// set through COM.
        /// </summary>
        public List<ErrorTask> ErrorTasks { get; set; }

        /// <summary>
        /// Drops the progress callback so this provider no longer holds a reference to the
        /// listener.
        /// </summary>
        public void ClearAllListeners()
        {
            ExtractionUpdate = null;
        }

        /// <summary>
        /// Converts the tasks.
        /// </summary>
        /// <param name="tasksByProject">The tasks by project.</param>
        /// <param name="projectInfo">The project info.</param>
        /// <param name="projectSet">The project set.</param>
        /// <param name="externalTaskUIDsByProject">The external task UIDs by project.</param>
        /// <returns></returns>
        public bool ConvertTasks(Dictionary<ExtractedTaskInformation, List<IBelrovelTask>> tasksByProject,
            Dictionary<string, ProjectInformation> projectInfo, ProjectSetPackage projectSet, Dictionary<ExtractedTaskInformation, List<string>> externalTaskUIDsByProject)
        {
            // HadError and LastError start clean so that the result reflects only this call.
            ClearError();
            bool retVal = false;

            // A failed login leaves the error set by DoLogin and returns false without adding
            // anything to tasksByProject.
            if (!DoLogin())
                return false;

            // Both branches add one entry per converted project to tasksByProject and fill
            // projectInfo for file names not yet present.
            if (ServerBasedExtension)
            {
                retVal = ConvertUsingPSI(tasksByProject, projectInfo, projectSet);
            }
            else
            {
                retVal = ConvertUsingCOM(tasksByProject, projectInfo, projectSet);
            }

            return retVal;
        }

        /// <summary>
        /// Finds the parent in the list by UniqueID and takes the run of entries right after it
        /// whose OutlineLevel is higher than the parent's, which is the parent's outline subtree in
        /// list order. Each entry of that run is added to OutlineChildren unless an entry with the
        /// same UniqueID is already there, and the method then recurses into each entry with the
        /// run as its list. When the parent is not in the list, SkipWhile skips everything and
        /// nothing is added.
        /// </summary>
        private void BuildOutlineChildren(IBelrovelTask parent, List<IBelrovelTask> list)
        {
            List<IBelrovelTask> children = list.SkipWhile(p => p.UniqueID != parent.UniqueID).Skip(1).TakeWhile(p => p.OutlineLevel > parent.OutlineLevel).ToList();

            if (children != null && children.Count() > 0)
            {
                foreach (IBelrovelTask task in children)
                {
                    if (parent.OutlineChildren.Where(p => p.UniqueID == task.UniqueID).Count() == 0)
                        parent.OutlineChildren.Add(task);
                    BuildOutlineChildren(task, children);
                }
            }
        }

        /// <summary>
        /// Adds the task under the given key and then, recursively, each of its outline children
        /// under its own UniqueID. A key already present keeps its first task. ConvertUsingCOM
        /// relies on this so that tasks already carried as outline children of an earlier task are
        /// found in the dictionary when the selection loop reaches them.
        /// </summary>
        private void AddToTaskDictionary(string projectUniqueId, Dictionary<string, IBelrovelTask> taskDictionary, IBelrovelTask convertedTask)
        {
            if (!taskDictionary.ContainsKey(projectUniqueId))
                taskDictionary.Add(projectUniqueId, convertedTask);

            if (convertedTask.OutlineChildren != null && convertedTask.OutlineChildren.Count > 0)
            {
                foreach (IBelrovelTask child in convertedTask.OutlineChildren)
                    AddToTaskDictionary(child.UniqueID, taskDictionary, child);
            }
        }

        /// <summary>
        /// Converts one source task with the converter that matches the mode: in PSI mode the
        /// object is treated as ProjectRowData, in COM mode it is an interop task. The result is a
        /// copy of the converter, or null when Convert returns false.
        /// </summary>
        private IBelrovelTask ConvertTask(object task, string fileName, Dictionary<string, string> filteredTasks)
        {
            IBelrovelTask convertedTask = null;
            if (ServerBasedExtension)
            {
                // The converter gets the shared row data, the file name, the prefilter set and the
                // calendar names, so BuildCalendars must have run before this call.
                ProjectServerTask pTask = new ProjectServerTask(task as ProjectRowData, fileName, filteredTasks, calendarNamesByUid);
                pTask.Initialize();

                if (pTask.Convert(task, fileName, filteredTasks))
                {
                    convertedTask = pTask.Copy();
                }
            }
            else
            {
                // Whether the running client is Project 2010 is passed to the converter, which the
                // single-task paths below do not do.
                ProjectTask pTask = new ProjectTask(ProjectUtils.IsProject2010());
                pTask.Initialize();

                if (pTask.Convert(task, fileName, 0, filteredTasks, false))
                {
                    convertedTask = pTask.Copy();
                }
            }

            return convertedTask;
        }

        /// <summary>
        /// Converts each project of the set from server data. Per project it reads the dataset,
        /// swaps task UIDs for published ones, opens the plan in Project, applies a prefilter,
        /// builds the shared row data and calendars, converts every task row except TASK_ID 0, adds
        /// the tasks of referenced external projects and links parents to children. A failing step
        /// returns false at once, and tasksByProject keeps the projects finished before it; other
        /// exceptions end in the catch at the bottom.
        /// </summary>
        private bool ConvertUsingPSI(Dictionary<ExtractedTaskInformation, List<IBelrovelTask>> tasksByProject, Dictionary<string, ProjectInformation> projectInfo, ProjectSetPackage projectSet)
        {
            ClearError();
            if (!DoLogin())
                return false;

            try
            {
                // The same store is used for this project and for every external project it
                // references.
                DataStoreEnum dataStore = (Published ? DataStoreEnum.PublishedStore : DataStoreEnum.WorkingStore);

                foreach (ProjectFileSet projectItem in projectSet.ProjectItems)
                {
                    if (ExtractionUpdate != null)
                        ExtractionUpdate(this, new TaskExtractionArgs { ProjectName = RenderItemShortName(projectItem.CreateProjectItemData()), StatusText = "Loading from Project Server. (Note: This may take a few minutes on larger projects)", TaskExtracted = false, NewFile = true });

                    // Item data rebuilt from the file set so that GetProjectInformation can read
                    // the same project by its identifier.
                    var projectItemData = new ProjectItemData();
                    projectItemData.Name = projectItem.FileName;
                    projectItemData.ProjectData = projectItem.Identifier;

                    List<IBelrovelTask> tasks = new List<IBelrovelTask>();
                    ExtractedTaskInformation information = ExtractedTaskInformation.FromProject(projectItem, Id, true);
                    // GetProjectInformation calls ClearError and DoLogin itself and reads the
                    // project once more from the same store.
                    information.ProjectInformation = GetProjectInformation(projectItemData);

                    // Case-insensitive set of client UniqueIDs; it stays empty unless Project's
                    // own prefilter runs below.
                    Dictionary<string, string> filteredTasks = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    // The identifier must parse as a Guid; otherwise the constructor throws and
                    // the outer catch records the exception.
                    ProjectDataSet ds = projectClient.ReadProject(new Guid(projectItem.Identifier), dataStore);
                    // The list holds the same TaskRow objects as the dataset, so it sees the UIDs
                    // that RewriteTaskUids changes; the child linking at the end searches it.
                    List<ProjectDataSet.TaskRow> rows = ds.Task.ToList();

                    if (ExtractionUpdate != null)
                        ExtractionUpdate(this, new TaskExtractionArgs { ProjectName = projectItem.FileName, StatusText = "Tasks read. Loading tasks into Project.", TaskExtracted = false, NewFile = true });
                    SPAServiceClient client = null;
                    try
                    {
                        // A fresh extension-service client is created for this lookup and closed
                        // in the finally below.
                        client = CreateServiceClient();
                        // The identifier is upper-cased for the lookup, and the published flag
                        // follows the chosen store.
                        var ids = client.GetPublishedUid(projectItem.Identifier.ToUpper(), dataStore == DataStoreEnum.PublishedStore).ToList();
                        // Every task UID of the dataset is swapped in place for the matching
                        // published UID from the extension service, so every later lookup keyed
                        // on a task UID uses the swapped values, not the original ones.
                        RewriteTaskUids(ds, ids);
                    }
                    catch (Exception e)
                    {
                        HadError = true;
                        LastError = e.ToFormattedExceptionString();
                        return false;
                    }
                    finally
                    {
                        // This runs on every exit from the try block; the client is null when
                        // CreateServiceClient threw.
                        if (client != null)
                            client.Close();
                    }

                    string error;
                    // The plan is opened in the desktop client by its project name; a non-empty
                    // returned string is the error message.
                    if (!string.IsNullOrEmpty(error = ProjectUtils.TryOpenProjectServerProject(ds.Project[0].PROJ_NAME)))
                    {
                        HadError = true;
                        LastError = error;
                        return false;
                    }

                    // Client instance used below for the Project prefilter and the selection it
                    // produces.
                    var proj = pculib.PCUtil.EnsureValidInstance();
                    ProjectUtils.TryGetActiveProject();

                    // A missing status date becomes DateTime.MinValue; this value is stamped on
                    // every task added for this project, external ones included.
                    var statusDate = ds.Project[0].IsPROJ_INFO_STATUS_DATENull()
                                           ? DateTime.MinValue
                                           : ds.Project[0].PROJ_INFO_STATUS_DATE;

                    // projectInfo gets at most one entry per file name, so a file already present
                    // keeps its first information.
                    if (!projectInfo.ContainsKey(projectItem.FileName))
                    {
                        ProjectInformation info = GetProjectInformation(projectItem.CreateProjectItemData());
                        projectInfo.Add(projectItem.FileName, info);
                    }

                    //apply the prefilter
                    FilterItem spaFilter = null;
                    FilterEvaluator filterEvaluator = null;

                    // Two kinds of prefilter: a named filter item is evaluated against each
                    // converted task, while Project's own prefilter runs in the client and its
                    // shown tasks are collected into filteredTasks for the converters.
                    if (projectItem.UsingPrefilter)
                    {
                        if (projectItem.UseSPAFilter)
                        {
                            var fm = new FilterItemManager();
                            var items = fm.GetFilterItems();
                            spaFilter = items.Where(p => p.Name == projectItem.CustomFilterName).FirstOrDefault();

                            if (spaFilter == null)
                            {
                                // The call ends here with the filter name in LastError when no
                                // filter item carries that name.
                                LastError = "Could not find or load prefilter item named: " + projectItem.CustomFilterName;
                                return false;
                            }

                            filterEvaluator = new FilterEvaluator(spaFilter);
                        }
                        else
                        {
                            string err = ProjectTaskHelper.RunProjectGlobalPrefilter(projectItem);
                            if (!string.IsNullOrEmpty(err))
                            {
                                HadError = true;
                                LastError = err;
                                return false;
                            }

                            // After the global prefilter, selecting all gives only the tasks that
                            // the filter leaves visible.
                            proj.SelectAll();
                            //if there was a filter set we need to implement the list of tasks on the tasks from sps
                            if (proj.ActiveSelection != null && proj.ActiveSelection.Tasks != null)
                            {
                                foreach (Microsoft.Office.Interop.MSProject.Task taskFound in proj.ActiveSelection.Tasks)
                                {
                                    // Each shown task's UniqueID, as text, becomes both key and
                                    // value of the set handed to ConvertTask.
                                    filteredTasks.Add(taskFound.UniqueID.ToString(), taskFound.UniqueID.ToString());
                                }
                            }
                        }

                    }

                    // Converted tasks keyed by their rewritten TASK_UID; the child linking below
                    // looks parents and children up here.
                    Dictionary<Guid, IBelrovelTask> convertedTasks = new Dictionary<Guid, IBelrovelTask>();

                    if (ExtractionUpdate != null)
                    {
                        // ds.Task.Count includes the TASK_ID 0 row that the loop skips; when the
                        // Project prefilter selected any tasks, their count is reported instead.
                        int taskCount = ds.Task.Count;
                        if (filteredTasks != null && filteredTasks.Count > 0)
                            taskCount = filteredTasks.Count;

                        ExtractionUpdate(this, new TaskExtractionArgs { ProjectName = RenderItemShortName(projectItem.CreateProjectItemData()), TaskExtracted = false, TaskCount = taskCount });
                    }

                    // Built after the UID rewrite, so successor, predecessor and resource maps are
                    // keyed on the published UIDs that the task rows now carry.
                    var rowData = BuildProjectRowData(ds);

                    // Reloads the calendar names before any ProjectServerTask is built, because
                    // ConvertTask hands that dictionary to each one.
                    BuildCalendars();

                    IBelrovelTask lastConvertedTask = null;
                    List<string> externalProjectUids = new List<string>();
                    // One ProjectRowData object is reused for every row, with only its Task
                    // swapped, so every conversion shares the same relationship and resource maps.
                    foreach (ProjectDataSet.TaskRow task in ds.Task)
                    {
                        // The row with TASK_ID 0, which GetProjectInformation reads as the
                        // project-level row, is never turned into a task.
                        if (task.TASK_ID == 0) continue;
                        IBelrovelTask convertedTask = null;
                        rowData.Task = task;
                        convertedTask = ConvertTask(rowData, projectItem.FileName, filteredTasks);

                        if (convertedTask != null)
                        {
                            bool addTask = true;
                            // The filter item is applied to the converted task, so a task it
                            // rejects is left out of tasks and of convertedTasks.
                            if (projectItem.UsingPrefilter && projectItem.UseSPAFilter && spaFilter != null)
                            {
                                addTask = filterEvaluator.Evaluate(convertedTask);
                            }

                            if (addTask)
                            {
                                convertedTask.StatusDate = statusDate;
                                tasks.Add(convertedTask);
                                convertedTasks.Add(task.TASK_UID, convertedTask);
                                lastConvertedTask = convertedTask;

                                // A task that points to an external project adds that project's
                                // UID, one entry per such task.
                                if (!task.IsTASK_EXT_PROJ_UIDNull())
                                    externalProjectUids.Add(task.TASK_EXT_PROJ_UID.ToString());
                            }
                        }
                    }

                    // Each external project is read from the same store and its task UIDs are
                    // rewritten with the published UIDs looked up under its own UID. Its tasks get
                    // the outer project's file name and status date and are added without the
                    // filter item check.
                    foreach (string externalProjectUid in externalProjectUids)
                    {
                        ProjectDataSet externalDs = projectClient.ReadProject(new Guid(externalProjectUid), dataStore);
                        try
                        {
                            // The same client variable is reused; each pass creates and closes its
                            // own client.
                            client = CreateServiceClient();
                            // Published UIDs here are looked up with the external project's
                            // identifier.
                            var ids = client.GetPublishedUid(externalProjectUid, dataStore == DataStoreEnum.PublishedStore).ToList();
                            RewriteTaskUids(externalDs, ids);
                        }
                        catch (Exception e)
                        {
                            HadError = true;
                            LastError = e.ToFormattedExceptionString();
                            return false;
                        }
                        finally
                        {
                            if (client != null)
                                client.Close();
                        }

                        foreach (ProjectDataSet.TaskRow task in externalDs.Task)
                        {

                            IBelrovelTask convertedTask = null;
                            if (task.TASK_ID == 0) continue;
                            convertedTask = ConvertTask(task, projectItem.FileName, filteredTasks);

                            if (convertedTask != null)
                            {
                                convertedTask.StatusDate = statusDate;
                                tasks.Add(convertedTask);
                                convertedTasks.Add(task.TASK_UID, convertedTask);
                                lastConvertedTask = convertedTask;
                            }
                        }
                    }

                    // The final progress notice is sent only when at least one task was converted,
                    // and names the last one.
                    if (lastConvertedTask != null && ExtractionUpdate != null)
                        ExtractionUpdate(this, new TaskExtractionArgs { ProjectName = RenderItemShortName(projectItem.CreateProjectItemData()), TaskExtracted = false, LastTask = true, StatusText = "Extracting task: " + lastConvertedTask.Name });

                    //fill in children
                    foreach (ProjectDataSet.TaskRow task in ds.Task)
                    {
                        if (convertedTasks.ContainsKey(task.TASK_UID))
                        {
                            IBelrovelTask parent = convertedTasks[task.TASK_UID];

                            var childItems = rows.Where(p => !p.IsTASK_PARENT_UIDNull() && p.TASK_PARENT_UID == task.TASK_UID).ToList();
                            foreach (var child in childItems)
                            {
                                if (convertedTasks.ContainsKey(child.TASK_UID))
                                {
                                    parent.OutlineChildren.Add(convertedTasks[child.TASK_UID]);
                                }
                            }
                        }
                    }

                    // The list is keyed by the extraction information built at the start of this
                    // project's pass.
                    tasksByProject.Add(information, tasks);
                }

            }
            catch (Exception e)
            {
                HadError = true;
                LastError = e.ToFormattedExceptionString();
            }

            // HadError is true only when the catch above ran or an earlier step set it and
            // returned.
            return !HadError;
        }

        /// <summary>
        /// Swaps every task UID of the dataset (of the tasks, their parents, links, assignments
        /// and custom field values) for the published UID that the extension service gives; a UID
        /// it does not know becomes Guid.Empty.
        /// </summary>
        private static void RewriteTaskUids(ProjectDataSet ds, List<SPAPSIExtensionServer.PSITaskId> ids)
        {
            // Maps an original task UID to its published UID by a linear search of the service's
            // pairs. FirstOrDefault on Guid gives Guid.Empty when no pair matches. For example,
            // with one pair A to P, a row holding A gets P and a row holding B gets Guid.Empty.
            Func<Guid, Guid> published = uid => ids.Where(p => new Guid(p.TaskUid) == uid).Select(p => new Guid(p.PublishedUid)).FirstOrDefault();
            foreach (ProjectDataSet.TaskRow row in ds.Task)
            {
                // The parent UID is rewritten too, so parent and child references stay consistent;
                // a null parent is left as it is.
                row.TASK_UID = published(row.TASK_UID);
                if (!row.IsTASK_PARENT_UIDNull())
                    row.TASK_PARENT_UID = published(row.TASK_PARENT_UID);
            }

            // Both ends of each link are rewritten so that BuildProjectRowData can match links to
            // task rows by the new UIDs.
            foreach (ProjectDataSet.DependencyRow row in ds.Dependency)
            {
                row.LINK_PRED_UID = published(row.LINK_PRED_UID);
                row.LINK_SUCC_UID = published(row.LINK_SUCC_UID);
            }

            // Assignments and custom field values keep pointing at their tasks after the swap
            // because their TASK_UID goes through the same mapping.
            foreach (ProjectDataSet.AssignmentRow row in ds.Assignment)
                row.TASK_UID = published(row.TASK_UID);

            foreach (ProjectDataSet.TaskCustomFieldsRow row in ds.TaskCustomFields)
                row.TASK_UID = published(row.TASK_UID);
        }

        /// <summary>
        /// Replaces the calendar name dictionary with a fresh one on every call, filled from the
        /// calendar service's list.
        /// </summary>
        private void BuildCalendars()
        {
            var ds = calendarService.ListCalendars();
            calendarNamesByUid = new Dictionary<Guid, string>();
            foreach (CalendarDataSet.CalendarsRow row in ds.Calendars.Rows)
            {
                calendarNamesByUid.Add(row.CAL_UID, row.CAL_NAME);
            }
        }

        /// <summary>
        /// Converts each project of the set through the desktop client. Per project it reads the
        /// dataset for the name and status date, opens the plan, turns automatic calculation off,
        /// applies the All Tasks filter and shows all tasks, applies any prefilter, selects all,
        /// converts each selected task and then builds outline children from OutlineLevel. Every
        /// return inside the try, including the early false returns, passes through the finally,
        /// which restores automatic calculation when it was on at the start.
        /// </summary>
        private bool ConvertUsingCOM(Dictionary<ExtractedTaskInformation, List<IBelrovelTask>> tasksByProject, Dictionary<string, ProjectInformation> projectInfo, ProjectSetPackage projectSet)
        {
            // The setting is read before anything switches calculation off, so the finally can
            // restore it.
            PjCalculation calculation = ProjectUtils.GetCalculationSetting();
            DataStoreEnum dataStore = (Published ? DataStoreEnum.PublishedStore : DataStoreEnum.WorkingStore);
            // GetProjectInformation calls ClearError on each pass, which resets HadError, so the
            // return value comes from this local flag, which is set wherever an error is recorded
            // before a return or in the catch.
            bool hadError = false;
            try
            {
                foreach (ProjectFileSet projectItem in projectSet.ProjectItems)
                {
                    var tasks = new List<IBelrovelTask>();
                    if (ExtractionUpdate != null)
                        ExtractionUpdate(this, new TaskExtractionArgs { ProjectName = RenderItemShortName(projectItem.CreateProjectItemData()), StatusText = "Loading from Project Server. (Note: This may take a few minutes on larger projects)", TaskExtracted = false, NewFile = true });

                    ExtractedTaskInformation information = ExtractedTaskInformation.FromProject(projectItem, Id, true);
                    information.ProjectInformation = GetProjectInformation(projectItem.CreateProjectItemData());
                    Dictionary<string, string> filteredTasks = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

                    // The dataset is used here only for the project name and status date and for
                    // nothing else in this path.
                    ProjectDataSet ds = projectClient.ReadProject(new Guid(projectItem.Identifier), dataStore);

                    if (ExtractionUpdate != null)
                        ExtractionUpdate(this, new TaskExtractionArgs { ProjectName = projectItem.FileName, StatusText = "Tasks read. Loading tasks into Project.", TaskExtracted = false, NewFile = true });
                    string error;
                    if (!string.IsNullOrEmpty(error = ProjectUtils.TryOpenProjectServerProject(ds.Project[0].PROJ_NAME)))
                    {
                        HadError = true;
                        LastError = error;
                        return false;
                    }

                    var proj = pculib.PCUtil.EnsureValidInstance();
                    ProjectUtils.TryGetActiveProject();
                    // Automatic calculation stays off while tasks are read and converted.
                    ProjectUtils.ToggleAutoCalculation(false);

                    // The All Tasks filter and showing all tasks must both succeed before any
                    // prefilter is applied; a non-empty returned string is the error and ends the
                    // call.
                    if (!string.IsNullOrEmpty(error = ProjectUtils.TryApplyAllTasksFilter()))
                    {
                        hadError = true;
                        LastError = error;
                        HadError = true;
                        return false;
                    }

                    if (!string.IsNullOrEmpty(error = ProjectUtils.TryShowAllTasks()))
                    {
                        hadError = true;
                        HadError = true;
                        LastError = error;
                        return false;
                    }

                    // The server's status date is the starting value; a status date set in the
                    // client replaces it below.
                    var statusDate = ds.Project[0].IsPROJ_INFO_STATUS_DATENull()
                                           ? DateTime.MinValue
                                           : ds.Project[0].PROJ_INFO_STATUS_DATE;

                    if (!projectInfo.ContainsKey(projectItem.FileName))
                    {
                        ProjectInformation info = GetProjectInformation(projectItem.CreateProjectItemData());
                        projectInfo.Add(projectItem.FileName, info);
                    }

                    //apply the prefilter
                    FilterItem spaFilter = null;
                    FilterEvaluator filterEvaluator = null;

                    if (projectItem.UsingPrefilter)
                    {
                        if (projectItem.UseSPAFilter)
                        {
                            var fm = new FilterItemManager();
                            var items = fm.GetFilterItems();
                            spaFilter = items.Where(p => p.Name == projectItem.CustomFilterName).FirstOrDefault();

                            if (spaFilter == null)
                            {
                                LastError = "Could not find or load prefilter item named: " + projectItem.CustomFilterName;
                                return false;
                            }

                            filterEvaluator = new FilterEvaluator(spaFilter);
                        }
                        else
                        {
                            string err = ProjectTaskHelper.RunProjectGlobalPrefilter(projectItem);
                            if (!string.IsNullOrEmpty(err))
                            {
                                HadError = true;
                                hadError = true;
                                LastError = err;
                                return false;
                            }

                            proj.SelectAll();
                            //if there was a filter set we need to implement the list of tasks on the tasks from sps
                            if (proj.ActiveSelection != null && proj.ActiveSelection.Tasks != null)
                            {
                                foreach (Microsoft.Office.Interop.MSProject.Task taskFound in proj.ActiveSelection.Tasks)
                                {
                                    filteredTasks.Add(taskFound.UniqueID.ToString(), taskFound.UniqueID.ToString());
                                }
                            }
                        }

                    }

                    // Converted tasks keyed by UniqueID text, case-insensitive, including outline
                    // children added by AddToTaskDictionary.
                    Dictionary<string, IBelrovelTask> convertedTasks = new Dictionary<string, IBelrovelTask>(StringComparer.OrdinalIgnoreCase);

                    // The client reports a missing status date as the text "NA"; any other value
                    // replaces the server's date.
                    if (proj.ActiveProject.StatusDate != null && proj.ActiveProject.StatusDate.ToString() != "NA")
                    {
                        statusDate = Convert.ToDateTime(proj.ActiveProject.StatusDate);
                    }

                    if (!projectInfo.ContainsKey(projectItem.FileName))
                    {
                        ProjectInformation info = GetProjectInformation(projectItem.CreateProjectItemData());
                        projectInfo.Add(projectItem.FileName, info);
                    }

                    // Selects every row of the current view, so when Project's own prefilter is
                    // active only the tasks it shows are converted.
                    proj.SelectAll();
                    if (proj.ActiveSelection == null || proj.ActiveSelection.Tasks == null)
                    {
                        HadError = true;
                        LastError = "Error obtaining the active selection.";
                        return false;
                    }
                    else
                    {
                        // An empty selection is an error, so a plan with no visible tasks ends the
                        // call with false.
                        if (proj.ActiveSelection.Tasks == null ||
                            proj.ActiveSelection.Tasks.Count == 0)
                        {
                            HadError = true;
                            LastError = "No tasks found to analyze";
                            return false;
                        }
                        else
                        {
                            // A placeholder set takes its name from the plan that is now active in
                            // the client.
                            if (projectSet.CurrentProjectPlaceHolder)
                            {
                                projectSet.ProjectSetName = proj.ActiveProject.Name;
                            }

                            if (ExtractionUpdate != null)
                                ExtractionUpdate(this, new TaskExtractionArgs { ProjectName = RenderItemShortName(projectItem.CreateProjectItemData()), TaskExtracted = false, TaskCount = proj.ActiveSelection.Tasks.Count });

                            Task lastTask = null;
                            ProjectUtils.ToggleAutoCalculation(false);
                            foreach (Microsoft.Office.Interop.MSProject.Task task in proj.ActiveSelection.Tasks)
                            {
                                // Blank rows of a Project task list appear as null entries in the
                                // selection and are skipped.
                                if (task != null)
                                {
                                    lastTask = task;
                                    IBelrovelTask convertedTask = null;
                                    {
                                        // The client's UniqueID, as text, is the key for the
                                        // dictionary and the final UniqueID of the converted task.
                                        string uid = task.UniqueID.ToString();
                                        // A task already added as an outline child of an earlier
                                        // task is reused instead of being converted again.
                                        if (convertedTasks.ContainsKey(uid))
                                        {
                                            convertedTask = convertedTasks[uid];
                                            string formattedText =
                                                string.Format("Converted Task: {0}, found as a child.  UID: {1}",
                                                                convertedTask.Name, convertedTask.UniqueID);
                                            SPAInternal.Globals.Log.WriteLogLine(LogType.Debug, formattedText);
                                        }
                                        else
                                        {
                                            string formattedText =
                                                string.Format("Converting Task: {0}  UID: {1}", task.Name, uid);
                                            SPAInternal.Globals.Log.WriteLogLine(LogType.Debug, formattedText);
                                            //not in task list, convert this and all children
                                            convertedTask = ConvertTask(task, projectItem.FileName, filteredTasks);

                                            if (ExtractionUpdate != null)
                                            {
                                                // In this mode ConvertTask converts with ProjectTask,
                                                // whose Convert never fails, so it gives no null here.
                                                if (convertedTask.HadError)
                                                    ExtractionUpdate(this, new TaskExtractionArgs { HadError = true, StatusText = convertedTask.LastMessage });
                                                else if (convertedTask.HadWarning)
                                                    ExtractionUpdate(this, new TaskExtractionArgs { HadWarning = true, StatusText = convertedTask.LastMessage });
                                                else
                                                {
                                                    ExtractionUpdate(this, new TaskExtractionArgs { ProjectName = projectItem.FileName, TaskExtracted = true, StatusText = "Extracted task: " + convertedTask.Name });
                                                    ExtractionUpdate(this, new TaskExtractionArgs { StatusText = convertedTask.LastMessage });
                                                }
                                            }

                                            // Registers the task and, recursively, the outline
                                            // children it carries, so that later selected tasks
                                            // can be found by UID.
                                            AddToTaskDictionary(uid, convertedTasks, convertedTask);
                                        }

                                        // The UniqueID is overwritten with the client's UniqueID
                                        // text whichever way the task was obtained.
                                        convertedTask.UniqueID = uid;
                                        SPAInternal.Globals.Log.WriteLogLine(LogType.Debug, "Task converted, final unique ID: " + convertedTask.UniqueID);

                                        if (convertedTask != null)
                                        {
                                            bool addTask = true;
                                            // The filter item decides per task; a rejected task
                                            // stays in convertedTasks but is not added to the
                                            // result list.
                                            if (projectItem.UsingPrefilter && projectItem.UseSPAFilter && spaFilter != null)
                                            {
                                                addTask = filterEvaluator.Evaluate(convertedTask);
                                            }

                                            if (addTask)
                                            {
                                                convertedTask.StatusDate = statusDate;
                                                tasks.Add(convertedTask);
                                            }
                                        }

                                    }
                                }
                            }

                            // The final notice names the last non-null task seen in the selection.
                            if (ExtractionUpdate != null)
                                ExtractionUpdate(this, new TaskExtractionArgs { ProjectName = RenderItemShortName(projectItem.CreateProjectItemData()), TaskExtracted = false, LastTask = true, StatusText = "Extracting task" + lastTask.Name });

                            // The list is stored before its outline is built; the entry and the
                            // local variable share the same list, so the stored entry sees the
                            // outline children added below.
                            tasksByProject.Add(information, tasks);

                            if (tasks.Count() > 0)
                            {
                                // Top-level tasks, those at OutlineLevel 1, start the outline
                                // build; BuildOutlineChildren recurses into the deeper levels.
                                var parents = tasks.Where(task => task.OutlineLevel == 1).ToList();
                                foreach (IBelrovelTask parTask in parents)
                                {
                                    BuildOutlineChildren(parTask, tasks);
                                }
                            }
                        }
                    }

                }

            }
            catch (Exception e)
            {
                HadError = true;
                hadError = true;
                LastError = e.ToFormattedExceptionString();
            }
            finally
            {
                // Runs for every exit from the try, normal, early return or exception.
                if (calculation == PjCalculation.pjAutomatic)
                    ProjectUtils.ToggleAutoCalculation(true);
            }

            return !hadError;
        }

        /// <summary>
        /// Pack URI of the provider icon inside the SPAInternal assembly.
        /// </summary>
        public string ImageFilename
        {
            get { return "/SPAInternal;component/assets/images/project-server.png"; }
        }

        /// <summary>
        /// Gets the selected task.
        /// </summary>
        /// <returns></returns>
        public IBelrovelTask GetSelectedTask()
        {
            // Returns a converted task only when exactly one task is selected in the client; with
            // no selection or several tasks it returns null.
            IBelrovelTask result = null;
            GetApp();

            Selection selection = ProjectUtils.TryGetActiveSelection();
            if (selection != null && selection.Tasks != null)
            {
                if (selection.Tasks.Count == 1)
                {
                    // The converter is built without the Project 2010 flag that ConvertTask
                    // passes.
                    ProjectTask task = new ProjectTask(false);
                    task.Initialize();
                
                    // COM collections here are 1-based, so index 1 is the single selected task;
                    // the active project's full name serves as the file name and no prefilter set
                    // is given.
                    if (task.Convert(selection.Tasks[1], selection.Application.ActiveProject.FullName, 0, null, false))
                    {
                        result = task.Copy();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Marks in the active client project every task whose UniqueID is in the list, clears the
        /// mark on the others, then shows the All Tasks filter followed by the marked-task filter
        /// and brings Project to the front. Past the canFilter check the result is always true.
        /// </summary>
        public bool PerformFilterOnTasks(List<string> tasks, bool highlightTasks, string JustificationField)
        {
            bool retVal = true;
            ClearError();

            //Check global active/inactive flag to indicate whether this is allowed.
            if (!canFilter)
            {
                LastError = "Due to security-related issues, the data required to support filtering on Microsoft Project Server subprojects is not accessible.  We are working with Microsoft to support this functionality. Until then, this feature is disabled.";
                HadError = true;
                return false;
            }

            var projectApp = pculib.PCUtil.EnsureValidInstance();
            if (projectApp != null)
            {
                if (retVal)
                {
                    // Duplicate ids are dropped, and lookups ignore case.
                    Dictionary<string, string> taskFilter = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (string taskId in tasks)
                    {
                        if (!taskFilter.ContainsKey(taskId))
                            taskFilter.Add(taskId, taskId);
                    }


                    PjCalculation calculation = ProjectUtils.GetCalculationSetting();
                    // The error list is replaced on each call, so it only describes this run.
                    ErrorTasks = new List<ErrorTask>();
                    //build list of tasks to mark
                    try
                    {
                        // Calculation stays off while Marked flags change, and the finally below
                        // turns it back on only when it was automatic at the start.
                        ProjectUtils.ToggleAutoCalculation(false);
                        foreach (Microsoft.Office.Interop.MSProject.Task task in projectApp.ActiveProject.Tasks)
                        {
                            if (task != null)
                            {
                                try
                                {
                                    // A COMException while marking a task records that task in
                                    // ErrorTasks; a failure while clearing a mark is ignored and
                                    // the loop goes on.
                                    if (taskFilter.ContainsKey(task.UniqueID.ToString()))
                                        task.Marked = true;
                                    else
                                    {
                                        try
                                        {
                                            task.Marked = false;
                                        }
                                        catch (Exception e)
                                        {
                                            //do nothing.  Just fail.
                                        }
                                    }
                                }
                                catch(System.Runtime.InteropServices.COMException ce)
                                {
                                    ErrorTasks.Add(new ErrorTask(task.UniqueID.ToString(), task.Project, task.Name));
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (calculation == PjCalculation.pjAutomatic)
                            ProjectUtils.ToggleAutoCalculation(true);
                    }

                    // The results of these two client calls are not checked, so a failure here
                    // does not change the return value.
                    ProjectUtils.TryApplyAllTasksFilter();
                    ProjectUtils.RunMarkedTaskFilter(HighlightTasks);
                    OfficeUtils.ForceProjectToForeground(projectApp.Application);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Logs in, reads the project only to learn its name, makes sure Project is running, opens
        /// the plan there and reports whether an active project can then be obtained. No try block
        /// surrounds these steps, so a failure in new Guid or ReadProject reaches the caller as an
        /// exception.
        /// </summary>
        public bool SetActiveProject(ProjectItemData projectItem)
        {
            ClearError();
            if (!DoLogin())
                return false;

            DataStoreEnum dataStore = (Published ? DataStoreEnum.PublishedStore : DataStoreEnum.WorkingStore);
            ProjectDataSet ds = projectClient.ReadProject(new Guid(projectItem.ProjectData), dataStore);

            //open project
            var projectApp = pculib.PCUtil.EnsureValidInstance();

            if (projectApp == null)
            {
                HadError = true;
                LastError = "Could not start or access Microsoft Project.";
                return false;
            }

            string error;
            if (!string.IsNullOrEmpty(error = ProjectUtils.TryOpenProjectServerProject(ds.Project[0].PROJ_NAME)))
            {
                HadError = true;
                LastError = error;
                return false;
            }

            Project project = ProjectUtils.TryGetActiveProject();

            return project != null;

        }

        /// <summary>
        /// Opens the plan in the client, applies the named filter and converts each task it leaves
        /// visible. The result is null when login, opening or filtering fails, and otherwise a
        /// list, empty when no task converts.
        /// </summary>
        public List<IBelrovelTask> RunFilter(ProjectItemData projectItemData, string filterName)
        {
            List<IBelrovelTask> tasks = null;
            ClearError();

            if (!DoLogin())
                return null;

            DataStoreEnum dataStore = (Published ? DataStoreEnum.PublishedStore : DataStoreEnum.WorkingStore);
            ProjectDataSet ds = projectClient.ReadProject(new Guid(projectItemData.ProjectData), dataStore);

            string error;
            if (!string.IsNullOrEmpty(error = ProjectUtils.TryOpenProjectServerProject(ds.Project[0].PROJ_NAME)))
            {
                HadError = true;
                LastError = error;
                return null;
            }

            ProjectUtils.TryGetActiveProject();

            // The named filter is applied to the opened plan, with the remaining arguments given
            // as false and two empty strings; a non-empty returned string is the error.
            if (!string.IsNullOrEmpty(error = ProjectUtils.TryFilterApply(filterName, false, "", "")))
            {
                HadError = true;
                LastError = error;
                return null;
            }


            var projectApp = pculib.PCUtil.EnsureValidInstance();

            // Selecting all after the filter limits the selection to the tasks the filter shows.
            projectApp.SelectAll();

            tasks = new List<IBelrovelTask>();
            foreach (Microsoft.Office.Interop.MSProject.Task task in projectApp.ActiveSelection.Tasks)
            {
                if (task != null)
                {
                    ProjectTask taskConverted = new ProjectTask(false);
                    taskConverted.Initialize();
                    // A task is added only when it converts, and as a copy of the converter.
                    if (taskConverted.Convert(task, projectItemData.Name, 0, null, false))
                    {
                        tasks.Add(taskConverted.Copy());
                    }
                }
            }

            return tasks;
        }

        /// <summary>
        /// Opens the plan in the client and returns the names in its task filter list. On a login
        /// or open failure it returns an empty list and leaves the error in HadError and LastError.
        /// </summary>
        public List<String> GetFilterList(ProjectItemData projectItemData)
        {
            ClearError();

            var items = new List<string>();
            if (!DoLogin())
                return items;

            DataStoreEnum dataStore = (Published ? DataStoreEnum.PublishedStore : DataStoreEnum.WorkingStore);
            ProjectDataSet ds = projectClient.ReadProject(new Guid(projectItemData.ProjectData), dataStore);

            string error;
            if (!string.IsNullOrEmpty(error = ProjectUtils.TryOpenProjectServerProject(ds.Project[0].PROJ_NAME)))
            {
                HadError = true;
                LastError = error;
                return items;
            }

            Project project = ProjectUtils.TryGetActiveProject();

            // When no active project can be obtained or it has no filter list, the list stays
            // empty without an error.
            if (   project != null
                && project.TaskFilterList != null)
            {
                foreach (string filter in project.TaskFilterList)
                {
                    items.Add(filter);
                }
            }

            return items;
        }

        /// <summary>
        /// Counts the tasks that a named filter shows in the plan already active in the client; it
        /// neither logs in nor opens a plan. Exceptions are caught, recorded, and the count reached
        /// so far is returned.
        /// </summary>
        public int CountByFilter(string filterName, List<string> filteredIds)
        {
            ClearError();
            var projectApp = pculib.PCUtil.EnsureValidInstance();
            int count = 0;
            if (projectApp == null)
            {
                HadError = true;
                LastError = "Could not start or access Microsoft Project.";
                return count;
            }

            try
            {
                // SelectSheet selects the whole sheet, so the active selection is every task that
                // the filter leaves visible.
                projectApp.FilterApply(filterName, false, "", "");
                projectApp.SelectSheet();

                // Without ids the whole selection is counted. With ids only matching tasks count,
                // and List.Contains compares exact strings; for example, ten visible tasks and ids
                // holding three of their UniqueIDs plus two others give 3.
                if (filteredIds.IsNullOrEmpty())
                    count = projectApp.ActiveSelection.Tasks == null ? 0 : projectApp.ActiveSelection.Tasks.Count;
                else
                {
                    foreach (Microsoft.Office.Interop.MSProject.Task task in projectApp.ActiveSelection.Tasks)
                    {
                        if (task != null)
                        {
                            if (filteredIds.Contains(task.UniqueID.ToString()))
                                count++;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                HadError = true;
                LastError = e.ToFormattedExceptionString();
            }

            return count;
        }

        public bool HasCustomSettings
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Shows the settings dialog built from the current settings and replaces them with the
        /// dialog's settings only when it returns true; on cancel the dictionary is left unchanged
        /// and the result is false.
        /// </summary>
        public bool ShowCustomSettingsForm(ref Dictionary<string, string> settings)
        {
            ProjectServerSettings form = new ProjectServerSettings(settings);
            bool result = false;
            if (form.ShowDialog() == true)
            {
                result = true;
                settings = form.GetSettings();
            }
            return result;
        }

        public bool HasDefaultSettings
        {
            get { return false; }
        }

        public string RenderItemShortName(ProjectItemData projectItemData)
        {
            return projectItemData.Name;
        }

        /// <summary>
        /// Joins the server address and the item name with exactly one slash between them. For
        /// example, server "S" and name "Plan" give "S/Plan", server "S/" gives the same, and an
        /// empty server gives just "Plan".
        /// </summary>
        public string RenderItemName(ProjectItemData projectItemData)
        {
            string value = "";
            if (!string.IsNullOrEmpty(ProjectServer))
            {
                value = ProjectServer;
                if (!value.EndsWith("/"))
                {
                    value += "/";
                }
            }

            value += projectItemData.Name;

            return value;

        }

        public Dictionary<string, string> GetDefaultSettings()
        {
            return null;
        }

        /// <summary>
        /// Looks only at which keys are present, not at their values; HighlightTasks,
        /// ServerBasedExtension and PSIAddress are not required.
        /// </summary>
        public bool IsConfigured(Dictionary<string, string> settings)
        {
            bool configured = false;

            if (settings.ContainsKey("UserName") && settings.ContainsKey("Password") && settings.ContainsKey("ProjectServer") && settings.ContainsKey("Published") && settings.ContainsKey("AuthenticationType"))
            {
                configured = true;
            }

            return configured;
        }

        /// <summary>
        /// Copies the settings into the properties and clears loggedIn so that the next call logs
        /// in with them. A missing key keeps the previous value, except AuthenticationType, which
        /// falls back to Windows authentication. Convert.ToBoolean and Enum.Parse throw on text
        /// they cannot parse, and nothing here catches that; otherwise the result is true.
        /// </summary>
        public bool Initialize(Dictionary<string, string> settings)
        {
            loggedIn = false;
            if (settings.ContainsKey("UserName"))
            {
                UserName = settings["UserName"];
            }

            if (settings.ContainsKey("Password"))
            {
                Password = settings["Password"];
            }

            if (settings.ContainsKey("ProjectServer"))
            {
                ProjectServer = settings["ProjectServer"];
            }
            string value = "";

            if (settings.TryGetValue("Published", out value))
            {
                Published = Convert.ToBoolean(value);
            }

            if (settings.TryGetValue("AuthenticationType", out value))
            {
                AuthenticationType = (ProjectServerAuthenticationType)Enum.Parse(typeof(ProjectServerAuthenticationType), value);
            }
            else
            {
                AuthenticationType = ProjectServerAuthenticationType.WindowsAuthentication;
            }

            if (settings.TryGetValue("HighlightTasks", out value))
            {
                HighlightTasks = Convert.ToBoolean(value);
            }

            if (settings.TryGetValue("ServerBasedExtension", out value))
            {
                ServerBasedExtension = Convert.ToBoolean(value);
            }

            if (settings.TryGetValue("PSIAddress", out value))
            {
                PSIAddress = value;
            }

            return true;
        }

        /// <summary>
        /// Lets the user pick projects from the server and appends each chosen one to the caller's
        /// list, with its UID as ProjectData and its name; the list is not cleared first, so
        /// entries already there stay.
        /// </summary>
        public bool SelectProjects(ref List<ProjectItemData> projects)
        {
            ClearError();
            if (!DoLogin())
                return false;

            DataStoreEnum dataStore = (Published ? DataStoreEnum.PublishedStore : DataStoreEnum.WorkingStore);
            ProjectDataSet dsProject = new ProjectDataSet();
            // Four status reads with Guid.Empty, each for a different type code, are merged into
            // one dataset; DataSet.Merge combines rows that share a primary key instead of adding
            // them twice.
            dsProject.Merge(projectClient.ReadProjectStatus(Guid.Empty, dataStore, string.Empty, 0));
            dsProject.Merge(projectClient.ReadProjectStatus(Guid.Empty, dataStore, string.Empty, 4));
            dsProject.Merge(projectClient.ReadProjectStatus(Guid.Empty, dataStore, string.Empty, 6));
            dsProject.Merge(projectClient.ReadProjectStatus(Guid.Empty, dataStore, string.Empty, 5));

            ProjectServerSelectProject form = new ProjectServerSelectProject(dsProject);
            // ShowDialog returns a nullable bool, so only an explicit true counts as confirmation.
            bool dialogResult = form.ShowDialog() == true;

            if (dialogResult)
            {
                foreach (ProjectDataSet.ProjectRow row in form.SelectedProjects)
                {
                    projects.Add(new ProjectItemData { ProjectData = row.PROJ_UID.ToString(), Name = row.PROJ_NAME });
                }
            }

            return !HadError;
        }

        public Image GetSetIcon()
        {
            return null;
        }

        /// <summary>
        /// Reads the project and copies its dates, name, last save time and day length into a
        /// ProjectInformation; a null date becomes DateTime.MinValue. Baseline dates and durations
        /// come from the TASK_ID 0 row when the dataset has one. The result is null when login
        /// fails.
        /// </summary>
        public ProjectInformation GetProjectInformation(ProjectItemData projectItemData)
        {
            ClearError();
            if (!DoLogin())
                return null;

            DataStoreEnum dataStore = (Published ? DataStoreEnum.PublishedStore : DataStoreEnum.WorkingStore);
            ProjectDataSet ds = projectClient.ReadProject(new Guid(projectItemData.ProjectData), dataStore);

            ProjectInformation info = new ProjectInformation();
            info.FinishDate = ds.Project[0].IsPROJ_INFO_FINISH_DATENull() ? DateTime.MinValue : ds.Project[0].PROJ_INFO_FINISH_DATE;
            info.StartDate = ds.Project[0].IsPROJ_INFO_START_DATENull() ? DateTime.MinValue : ds.Project[0].PROJ_INFO_START_DATE;
            info.StatusDate = ds.Project[0].IsPROJ_INFO_STATUS_DATENull() ? DateTime.MinValue : ds.Project[0].PROJ_INFO_STATUS_DATE;
            // Minutes become hours. For example, 480 minutes gives 8 and 450 gives 7.5.
            info.DayDuration = ds.Project[0].PROJ_OPT_MINUTES_PER_DAY / 60.0;
            info.ProjectName = ds.Project[0].PROJ_NAME;
            info.LastModificationDate = ds.Project[0].IsPROJ_LAST_SAVEDNull() ? DateTime.MinValue: ds.Project[0].PROJ_LAST_SAVED;
            info.BaselineStartDate = DateTime.MinValue;
            info.BaselineFinishDate = DateTime.MinValue;

            if (ds.Task.Count > 0)
            {
                // The TASK_ID 0 row carries the project-level baseline and duration; without it
                // the baseline dates stay at DateTime.MinValue and the durations keep their
                // defaults.
                ProjectDataSet.TaskRow taskRow = ds.Task.ToList().Where(p => p.TASK_ID == 0).FirstOrDefault();
                if (taskRow != null)
                {
                    if (!taskRow.IsTB_STARTNull())
                        info.BaselineStartDate = taskRow.TB_START;

                    if (!taskRow.IsTB_FINISHNull())
                        info.BaselineFinishDate = taskRow.TB_FINISH;

                    if (!taskRow.IsTB_DURNull())
                        info.BaselineDuration = taskRow.TB_DUR;

                    info.Duration = taskRow.TASK_DUR;
                }
            }

            // The information keeps a reference back to this provider.
            info.TaskProvider = this;

            return info;
        }

        /// <summary>
        /// Returns the server's task custom fields plus the user fields from
        /// ProjectCriteriaManager, sorted by name. The entity-type comparison is done on
        /// lower-cased Guid text, so case does not matter. On an exception the list gathered so far
        /// is returned with the error recorded, and the result is null only when login fails.
        /// </summary>
        public List<CriteriaFieldDefinition> GetCustomFields()
        {
            ClearError();
            if (!DoLogin())
                return null;

            List<CriteriaFieldDefinition> items = new List<CriteriaFieldDefinition>();
            try
            {
                var ds = customFieldsService.ReadCustomFields("", false);
                foreach (CustomFieldDataSet.CustomFieldsRow row in ds.CustomFields)
                {
                    //list only task custom fields
                    Guid taskEntityUid = new Guid(Microsoft.Office.Project.Server.Library.EntityCollection.Entities.TaskEntity.UniqueId);
                    if (row["MD_ENT_TYPE_UID"].ToString().ToLower() == taskEntityUid.ToString().ToLower())
                    {
                        var definition = new CriteriaFieldDefinition(CriteriaFieldType.ProjectTaskField, CriteriaInputType.Text, CriteriaFieldDesignation.CustomField, row["MD_PROP_NAME"].ToString());
                        items.Add(definition);
                    }
                }

                //add user fields.
                var manager = new ProjectCriteriaManager();
                items.AddRange(manager.GetUserFields());

                items = items.OrderBy(p => p.Name).ToList();
            }
            catch (Exception e)
            {
                LastError = e.ToFormattedExceptionString();
                HadError = true;
            }
            return items;
        }

        /// <summary>
        /// Looks the field up by name among the server's custom field definitions. For a server
        /// field the value comes from the task custom field table of the task's project, matched on
        /// task UID and property UID; for any other field
        /// ProjectTaskDriverUtils.ExtractProjectField supplies it. The result is null when no value
        /// matches.
        /// </summary>
        public object GetFieldValue(CriteriaFieldDefinition fieldDefinition, IBelrovelTask task)
        {
            object value = null;
            ClearError();
            if (cfds == null)
            {
                // The definitions are read only once, and login is attempted only when they are
                // not yet loaded.
                if (!DoLogin())
                    return null;
                cfds = customFieldsService.ReadCustomFields("", false);
            }

            CustomFieldDataSet.CustomFieldsRow cfRow = null;
            foreach (CustomFieldDataSet.CustomFieldsRow row in cfds.CustomFields)
            {
                // Both names are lower-cased before the compare, so case does not matter.
                if (row["MD_PROP_NAME"].ToString().ToLower() == fieldDefinition.Name.ToLower())
                {
                    cfRow = row;
                    break;
                }
            }

            // The project is read from the same store as the other calls whenever a task of
            // another project arrives.
            DataStoreEnum dataStore = (Published ? DataStoreEnum.PublishedStore : DataStoreEnum.WorkingStore);
            if (cfRow != null)
            {
                ProjectServerTask psTask = task as ProjectServerTask;
                // The task custom-field table is cached from the project of the task asked about,
                // and read again when a task of another project comes.
                if (cfdt == null || ((ProjectDataSet)cfdt.DataSet).Project[0].PROJ_UID != psTask.ProjectUniqueId)
                {
                    var ds = projectClient.ReadProject(psTask.ProjectUniqueId, dataStore);
                    cfdt = ds.TaskCustomFields;
                }
                foreach (ProjectDataSet.TaskCustomFieldsRow row in cfdt.Rows)
                {
                    // ServerTaskUniqueId is compared with TASK_UID, so the value is found only
                    // when the task carries the same UID as the table rows.
                    if (row.TASK_UID == psTask.ServerTaskUniqueId && row.MD_PROP_UID == cfRow.MD_PROP_UID)
                    {
                        // Later checks overwrite earlier ones, so text wins over number, number
                        // over flag and flag over date; for example, a row with NUM_VALUE 5 and
                        // TEXT_VALUE "x" gives "x".
                        if (!row.IsDATE_VALUENull())
                            value = row.DATE_VALUE;

                        if (!row.IsFLAG_VALUENull())
                            value = row.FLAG_VALUE;

                        if (!row.IsNUM_VALUENull())
                            value = row.NUM_VALUE;

                        if (!row.IsTEXT_VALUENull())
                            value = row.TEXT_VALUE;

                        break;
                    }
                }
            }
            else
            {
                value = ProjectTaskDriverUtils.ExtractProjectField(fieldDefinition,  task);
            }
            return value;
        }

        /// <summary>
        /// Builds an object which is more easily traversable.
        /// Holds the successors and predecessors keyed on task UID
        /// and a map of project resources keyed on task UID.
        /// </summary>
        /// <param name="dsProject">The ds project.</param>
        /// <returns></returns>
        internal static ProjectRowData BuildProjectRowData(ProjectDataSet dsProject)
        {
            ProjectRowData result = new ProjectRowData();

            //build a dictionary of tasks for lookup more efficiently
            List<ProjectDataSet.TaskRow> rows = dsProject.Task.ToList();
            // Lookup from TASK_UID to task row; the relationship entries and the resource map use
            // it to reach rows and to skip unknown tasks.
            var dictionary = rows.ToDictionary(p => p.TASK_UID, p => p);

            //build successors
            result.Successors = new Dictionary<Guid, List<ProjectTaskRowRelationship>>();
            result.Predecessors = new Dictionary<Guid, List<ProjectTaskRowRelationship>>();

            //build list of task/successors
            foreach (ProjectDataSet.DependencyRow row in dsProject.Dependency)
            {
                List<ProjectTaskRowRelationship> successors;

                // Each link adds an entry under its predecessor's UID pointing to the successor
                // row, and an entry under its successor's UID pointing to the predecessor row. For
                // example, a link from P to S with type 1 gives Successors[P] an entry with row S
                // and FinishStart, and Predecessors[S] an entry with row P and the same lag.
                if (result.Successors.ContainsKey(row.LINK_PRED_UID))
                    successors = result.Successors[row.LINK_PRED_UID];
                else
                {
                    successors = new List<ProjectTaskRowRelationship>();
                    result.Successors.Add(row.LINK_PRED_UID, successors);
                }

                // The link type and lag format are converted to the task library's relationship
                // and unit text before they are stored.
                TaskRelationship relationship = GetRelationshipType(row.LINK_TYPE);
                var item = new ProjectTaskRowRelationship
                    {
                        Row = dictionary[row.LINK_SUCC_UID],
                        RelationshipType = relationship,
                        Lag = row.LINK_LAG,
                        LagUnit = GetLagUnit(row.LINK_LAG_FMT)
                    };
                successors.Add(item);

                List<ProjectTaskRowRelationship> predecessors;

                // The successor's predecessor list is created even when no entry is added to it
                // below.
                if (result.Predecessors.ContainsKey(row.LINK_SUCC_UID))
                    predecessors = result.Predecessors[row.LINK_SUCC_UID];
                else
                {
                    predecessors = new List<ProjectTaskRowRelationship>();
                    result.Predecessors.Add(row.LINK_SUCC_UID, predecessors);
                }

                // The predecessor entry is added only when the predecessor UID is among the task
                // rows.
                if (dictionary.ContainsKey(row.LINK_PRED_UID))
                {
                    var predecessor = new ProjectTaskRowRelationship
                    {
                        Row = dictionary[row.LINK_PRED_UID],
                        Lag = row.LINK_LAG,
                        RelationshipType = GetRelationshipType(row.LINK_TYPE),
                        LagUnit = GetLagUnit(row.LINK_LAG_FMT)
                    };
                    predecessors.Add(predecessor);
                }
            }

            //fill in resource map
            Dictionary<Guid, ProjectDataSet.ProjectResourceRow> projResLookup = new Dictionary<Guid, ProjectDataSet.ProjectResourceRow>();
            foreach (ProjectDataSet.ProjectResourceRow row in dsProject.ProjectResource)
            {
                projResLookup.Add(row.RES_UID, row);
            }

            result.ResourceMap = new Dictionary<Guid, List<ProjectDataSet.ProjectResourceRow>>();
            // Assignments of tasks in the dataset add their resource row to that task's list, one
            // entry per assignment, so a resource assigned twice to a task appears twice.
            foreach (ProjectDataSet.AssignmentRow row in dsProject.Assignment)
            {
                if (dictionary.ContainsKey(row.TASK_UID))
                {
                    List<ProjectDataSet.ProjectResourceRow> resources;
                    if (result.ResourceMap.ContainsKey(row.TASK_UID))
                        resources = result.ResourceMap[row.TASK_UID];
                    else
                    {
                        resources = new List<ProjectDataSet.ProjectResourceRow>();
                        result.ResourceMap.Add(row.TASK_UID, resources);
                    }

                    resources.Add(projResLookup[row.RES_UID]);
                }
            }
            return result;
        }

        /// <summary>
        /// Casts the stored lag format to DurationFormat and maps it to the unit text the tasks
        /// use. Elapsed formats get an "e" prefix, for example EWeek gives "ewk", and any format
        /// not mapped, such as PaperHours, falls through to the starting "day".
        /// </summary>
        private static string GetLagUnit(int lagUnit)
        {
            string result = "day";

            var value = (DurationFormat)lagUnit;

            switch (value)
            {
                case DurationFormat.Day:
                    result = "day";
                    break;
                case DurationFormat.EDay:
                case DurationFormat.PaperElapsedDays:
                case DurationFormat.PaperEstimatedDays:
                    result = "eday";
                    break;
                case DurationFormat.EHour:
                case DurationFormat.PaperElapsedHours:
                    result = "ehr";
                    break;
                case DurationFormat.EMonth:
                case DurationFormat.PaperElapsedMonths:
                    result = "emon";
                    break;
                case DurationFormat.EWeek:
                    result = "ewk";
                    break;
                case DurationFormat.Hour:
                    result = "hr";
                    break;
                case DurationFormat.Minute:
                    result = "min";
                    break;
                case DurationFormat.EMinute_Retired:
                    result = "emin";
                    break;
                case DurationFormat.Week:
                    result = "wk";
                    break;
                case DurationFormat.Percent:
                    result = "%";
                    break;
                case DurationFormat.PaperDays:
                case DurationFormat.PaperHours:
                case DurationFormat.PaperMinutes:
                case DurationFormat.PaperMonths:
                case DurationFormat.PaperWeeks:
                case DurationFormat.PaperYears:
                case DurationFormat.ElapsedMilliseconds:
                case DurationFormat.ElapsedMinutes:
                case DurationFormat.ElapsedSeconds:
                case DurationFormat.PaperMilliseconds:
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Gets the type of the relationship.
        /// </summary>
        /// <param name="relationshipInteger">The relationship integer.</param>
        /// <returns></returns>
        private static TaskRelationship GetRelationshipType(int relationshipInteger)
        {
            // Codes 0 to 3 map to FinishFinish, FinishStart, StartFinish and StartStart; any other
            // value stays FinishStart.
            TaskRelationship result = TaskRelationship.FinishStart;
            switch (relationshipInteger)
            {
                case 0:
                    result = TaskRelationship.FinishFinish;
                    break;
                case 1:
                    result = TaskRelationship.FinishStart;
                    break;
                case 2:
                    result = TaskRelationship.StartFinish;
                    break;
                case 3:
                    result = TaskRelationship.StartStart;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Resets the error state; every method that reports errors calls it first, and so does
        /// DoLogin.
        /// </summary>
        private void ClearError()
        {
            HadError = false;
            LastError = "";
        }

        /// <summary>
        /// Logs in once, and again only after Initialize has taken new settings.
        /// </summary>
        private bool DoLogin()
        {
            // When already logged in it only clears the error and returns true. Windows login uses
            // the default credentials of the current process; forms login sends UserName and
            // Password and keeps the session cookie in the shared container. The service addresses
            // and credentials are set only after a successful login, and a false login result
            // records "Unable to login".
            bool retVal = true;
            ClearError();

            try
            {
                if (!loggedIn)
                {
                    if (AuthenticationType == ProjectServerAuthenticationType.WindowsAuthentication)
                    {
                        loginClient.Url = ProjectServer + "/_vti_bin/psi/LoginWindows.asmx";
                        loginClient.Credentials = CredentialCache.DefaultCredentials;
                        retVal = loginClient.Login();
                    }
                    else
                    {
                        loginForms.Url = ProjectServer + "/_vti_bin/psi/LoginForms.asmx";
                        loginForms.CookieContainer = cookies;
                        retVal = loginForms.Login(UserName, Password);
                    }

                    if (retVal)
                    {
                        customFieldsService.Url = ProjectServer + "/_vti_bin/psi/CustomFields.asmx";
                        projectClient.Url = ProjectServer + "/_vti_bin/psi/project.asmx";
                        calendarService.Url = ProjectServer + "/_vti_bin/psi/Calendar.asmx";
                        // The three services receive the same authentication as the login call.
                        if (AuthenticationType == ProjectServerAuthenticationType.WindowsAuthentication)
                        {
                            projectClient.Credentials = CredentialCache.DefaultCredentials;
                            customFieldsService.Credentials = CredentialCache.DefaultCredentials;
                            calendarService.Credentials = CredentialCache.DefaultCredentials;
                        }
                        else
                        {
                            projectClient.CookieContainer = cookies;
                            customFieldsService.CookieContainer = cookies;
                            calendarService.CookieContainer = cookies;
                        }

                        loggedIn = true;
                    }
                    else
                    {
                        HadError = true;
                        LastError = "Unable to login";
                    }
                }
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                HadError = true;
                // A SOAP fault fails the login with the fault's message.
                PSClientError clientError = new PSClientError(e);
                clientError.GetAllErrors();
                LastError = e.Message;
                retVal = false;
            }
            catch (Exception e)
            {
                HadError = true;
                LastError = e.ToFormattedExceptionString();
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Makes sure a Project client instance is available and returns it; GetSelectedTask calls
        /// it only for that effect.
        /// </summary>
        private Microsoft.Office.Interop.MSProject._MSProject GetApp()
        {
            return pculib.PCUtil.EnsureValidInstance();
        }

        public bool CanRunFilter
        {
            get
            {
                return true;
            }
        }

        public bool Deprecated
        {
            get { return false; }
        }

        #endregion Implementation

        /// <summary>
        /// Type.Missing is the placeholder that COM calls take for an omitted optional argument.
        /// </summary>
        public static object missing = Type.Missing;
        /// <summary>
        /// Builds a new WCF client for the extension service on each call; the caller must close
        /// it. The binding allows very large replies while the reader quotas cap single strings,
        /// arrays and nesting depth. The address is PSIAddress with a trailing slash added, which
        /// is stored back into the property, followed by the service file name; for example, "S"
        /// gives "S/SPAPSIExtensionServer.svc".
        /// </summary>
        private SPAServiceClient CreateServiceClient()
        {
            var binding = new BasicHttpBinding();
            // 500,000,000 bytes is the largest reply buffered or received; MaxStringContentLength
            // and MaxArrayLength below still limit single strings to 8192 characters and arrays to
            // 16384 items.
            binding.MaxBufferSize = 500000000;
            binding.MaxReceivedMessageSize = 500000000;
            binding.ReaderQuotas.MaxDepth = 32;
            binding.ReaderQuotas.MaxStringContentLength = 8192;
            binding.ReaderQuotas.MaxArrayLength = 16384;
            binding.ReaderQuotas.MaxBytesPerRead = 4096;
            binding.ReaderQuotas.MaxNameTableCharCount = 500000000;
            // Authenticates the caller at the HTTP level with NTLM without requiring HTTPS, and no
            // proxy credential is sent.
            binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Ntlm;
            binding.Security.Transport.ProxyCredentialType = System.ServiceModel.HttpProxyCredentialType.None;
            binding.Security.Message.ClientCredentialType = BasicHttpMessageCredentialType.UserName;

            if (!PSIAddress.EndsWith("/"))
                PSIAddress += "/";

            string site = PSIAddress + "SPAPSIExtensionServer.svc";
            var uri = new Uri(site);
            var endpoint = new EndpointAddress(uri);

            var client = new SPAServiceClient(binding, endpoint);
            // Lets the service impersonate the calling Windows identity when it reads Project
            // Server data.
            client.ClientCredentials.Windows.AllowedImpersonationLevel = System.Security.Principal.TokenImpersonationLevel.Impersonation;

            return client;
        }
    }
}
