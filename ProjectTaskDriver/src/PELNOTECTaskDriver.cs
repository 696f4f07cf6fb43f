/*
 * Turns project files into the host's task model and drives a running Microsoft Project instance
 * for filtering. ConvertTasks reads each file of a project set through a Reader and indexes its
 * assignments by task UniqueID. It then converts every task, including sub-project and child
 * tasks, into IBelrovelTask objects whose IDs are the file's qualifier, a '|' and the UniqueID.
 * Afterwards it rebuilds the outline children and can narrow the list with an SPA or project
 * filter. The fields taskDictionary, tasksForFile, assignments, currentFile and currentStatusDate
 * are reset per file and read by the conversion helpers, so those helpers work only inside that
 * loop. The COM-based members work on whatever project is open in Project, and
 * PerformFilterOnTasks needs SetActiveProject to have been called first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Interop.MSProject;
using Microsoft.Win32;
using mpxj;
using pculib;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;
using SPAInternal.Objects;
using pelnotec;
using System.Linq;

namespace ProjectTaskDriver
{
	public class PELNOTECTaskDriver : ITaskProvider, IDisposable
	{
		/// <summary>
		/// Converted tasks of the current file, keyed case-insensitively by ID, so that a task
		/// already produced as an outline child is not converted again. The dictionary is rebuilt
		/// for each file.
		/// </summary>
		private Dictionary<string, IBelrovelTask> taskDictionary;
		/// <summary>
		/// Tasks kept for the current file, in conversion order. BuildOutlineChildren relies on
		/// that order, and the project-filter step may replace the whole list.
		/// </summary>
		private List<IBelrovelTask> tasksForFile;
		/// <summary>
		/// Assignments of the current file grouped by task UniqueID. The map is filled before any
		/// task is converted, so ConvertTask can hand each PELNOTECTask its own list.
		/// </summary>
		private Dictionary<int, List<pelnotec.Assignment>> assignments;

		private object missing = System.Reflection.Missing.Value;
		private PCUtil pcUtils = new PCUtil();
		private string currentFile = "";
		/// <summary>
		/// Status date that is copied onto every kept task. It is DateTime.MinValue when the file
		/// has none.
		/// </summary>
		private DateTime currentStatusDate = DateTime.Today;

		/// <summary>
		/// Per-path cache filled by GetFilters. Entries are never removed, so a file's filters are
		/// read only once for the life of the driver.
		/// </summary>
		private Dictionary<string, List<pelnotec.FilterItem>> filters = new Dictionary<string, List<pelnotec.FilterItem>>();
		private Dictionary<string, pelnotec.Task> prefilteredItems = new Dictionary<string, pelnotec.Task>();

		MPXJConnectorType connectorType = new MPXJConnectorType();
		MPXJTypeMap mpxjTypeMap = new MPXJTypeMap();

		private ProjectItemData activeProject;

		/// <summary>
		/// Registers the connector only when no connector of its type is registered yet, so several
		/// drivers share one registration. Dispose removes it again using the same two field
		/// instances.
		/// </summary>
		public PELNOTECTaskDriver()
		{
			if (!pelnotec.ConnectorRegistry.ConnectorTypes.Contains(connectorType.GetType()))
			{
				pelnotec.ConnectorRegistry.Register(connectorType, mpxjTypeMap);
			}
		}

		public string LastError { get; private set; }
		public bool HadError { get; private set; }
		/// <summary>
		/// Progress sink for ConvertTasks and DoTaskConversion. Each raise is guarded by a null
		/// check or ?.Invoke, so leaving it null just disables progress reporting.
		/// </summary>
		public EventHandler<TaskExtractionArgs> ExtractionUpdate { get; set; }
		public List<ErrorTask> ErrorTasks { get; set; }
		public string GlobalMptFile { get; set; }
        public string Id
        {
            get { return "{250FC497-BD56-42A2-B8A2-55FE7AF04189}"; }
        }
        public bool IsProFeature
        {
            get { return false; }
        }
        public string ProviderName
        {
            get { return "Microsoft Project File"; }
        }
        public bool Deprecated
        {
            get { return false; }
        }

	    public void ClearAllListeners()
		{
			
		}

	    /// <summary>
	    /// Walks the project set one file at a time and fills tasksByProject and
	    /// externalTaskUIDsByProject under the same key. projectInfo gets an entry only for paths
	    /// not seen before. A missing SPA prefilter, a missing global.mpt, a quick filter or a
	    /// failing task returns false at once with LastError set. Results for earlier files stay in
	    /// the output dictionaries.
	    /// </summary>
	    public bool ConvertTasks(Dictionary<ExtractedTaskInformation, List<IBelrovelTask>> tasksByProject, Dictionary<string, ProjectInformation> projectInfo, 
			ProjectSetPackage projectSet, Dictionary<ExtractedTaskInformation, List<string>> externalTaskUIDsByProject)
	    {
            ClearError();
            bool failed = false;

			try
			{
				foreach (var projectItem in projectSet.ProjectItems)
				{
					var filteredUids = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

                    // Set first in the loop because DoTaskConversion, the status messages and the
                    // reader call below all read it.
                    currentFile = projectItem.FileName;

					if(ExtractionUpdate != null)
					{
						ExtractionUpdate(this, new TaskExtractionArgs()
						{
							ProjectName = RenderItemShortName(projectItem.CreateProjectItemData()),
							StatusText = "Beginning extraction",
							TaskExtracted = false,
							NewFile = true
						});
					}

					tasksForFile = new List<IBelrovelTask>();
					var projectItemData = new ProjectItemData();
					projectItemData.Name = projectItem.FileName;
					projectItemData.ProjectData = projectItem.Identifier;
                    
                    var projectInfoKey = ExtractedTaskInformation.FromProject(projectItem, Id, true);

					// The key carries its own ProjectInformation. It is read from the file without
					// a global.mpt, separately from the full read further down.
					projectInfoKey.ProjectInformation = this.GetProjectInformation(projectItemData);

                    SPAInternal.Objects.FilterItem prefilterItem = null;
			        SPAInternal.FilterEvaluator evaluator = null;
                    // An SPA prefilter is looked up by exact, case-sensitive name. One evaluator
                    // is built per file and used for every task in DoTaskConversion.
                    if (projectItem.UsingPrefilter && projectItem.UseSPAFilter)
                    {
                        var manager = new SPAInternal.Objects.FilterItemManager();
                        List<SPAInternal.Objects.FilterItem> spaFilters = manager.GetFilterItems();

                        prefilterItem = spaFilters.Where(p => p.Name == projectItem.CustomFilterName).FirstOrDefault();
                        if (prefilterItem == null)
                        {
                            LastError = "Could not find or load prefilter item named: " + projectItem.CustomFilterName;
                            return false;
                        }

                        evaluator = new SPAInternal.FilterEvaluator(prefilterItem);
                    }

					taskDictionary = new Dictionary<string, IBelrovelTask>(StringComparer.OrdinalIgnoreCase);

					if (ExtractionUpdate != null)
					{
						ExtractionUpdate(this, new TaskExtractionArgs()
						{
							ProjectName = RenderItemShortName(projectItem.CreateProjectItemData()),
							StatusText = "Opening global.mpt file.",
							TaskExtracted = false
						});
					}

			        // The default location is looked up only when no path was configured. A path
			        // that is already set is used as is, with no existence check here.
			        if (string.IsNullOrEmpty(GlobalMptFile))
			        {
                        GlobalMptFile = this.GetDefaultGlobalMPTFile();

                        if (!File.Exists(GlobalMptFile))
                        {
                            this.LastError = "Global.mpt file not specified.  Please specify the location of the global.mpt file.  Select Tools->Project Management Platforms.  Click the Settings link for the \"Microsoft Project File\" item.";
                            return false;
                        }
			        }

                    if (projectItem.UsingPrefilter && projectItem.UseQuickFilter)
                    {
                        this.LastError = "Quick filters are not supported with this version.  Please use a Project or SPA filter";
                        return false;
                    }
                                        
                    var reader = new Reader();
                    // Registers again if the connector type is no longer registered, for example
                    // after Dispose has run.
                    if (!pelnotec.ConnectorRegistry.ConnectorTypes.Contains(typeof(MPXJConnectorType)))
                    {
                        pelnotec.ConnectorRegistry.Register(new MPXJConnectorType(), new MPXJTypeMap());
                    }

					if (ExtractionUpdate != null)
					{
                        string status = "Reading tasks from file: " + this.RenderItemShortName(projectItem.CreateProjectItemData()) + " (this may be a few minutes for large files)";
						ExtractionUpdate(this, new TaskExtractionArgs()
						{
							ProjectName = RenderItemShortName(projectItem.CreateProjectItemData()),
							StatusText = status,
							TaskExtracted = false
						});
					}

                    var externalTaskUIDs = new List<string>();
                    // The reader fills externalTaskUIDs, and the list is passed on unchanged under
                    // this file's key.
                    var project = reader.Read(currentFile, GlobalMptFile, externalTaskUIDs);

					List<pelnotec.Task> intermediaryTasks = null;
					// A project filter is evaluated here against the raw reader tasks, before
					// conversion. Its result is applied to the converted tasks further down by
					// matching IDs. When no filter has the custom name, FirstOrDefault passes null
					// to the evaluator.
					if (projectItem.UsingPrefilter)
					{
                        if ((projectItem.UseQuickFilter == false) && (projectItem.UseSPAFilter == false))
						{
							var filterEval = new mpxj.FilterEvaluator();
						    intermediaryTasks = filterEval.ExecuteFilter(projectItem.FileName, project.Tasks, project.Filters.Where(p => p.FilterName == projectItem.CustomFilterName).FirstOrDefault()).ToList();
						}
					}

                    currentStatusDate = project.Header.StatusDate == null ? DateTime.MinValue : project.Header.StatusDate.Value;

					if(!projectInfo.ContainsKey(currentFile))
					{
						var info = GetProjectInformation(project, projectItem.CreateProjectItemData());

						projectInfo.Add(currentFile, info);
					}

					// Grouping example: assignments a and b on task 7 and c on task 9 give {7: [a,
					// b], 9: [c]}. The map is rebuilt for each file because UniqueIDs repeat
					// across files.
					this.assignments = new Dictionary<int, List<pelnotec.Assignment>>();
					foreach(var assignment in project.Assignments)
					{
						List<pelnotec.Assignment> resourceAssignments = null;
                        if (this.assignments.ContainsKey(assignment.Task.Value.UniqueID.Value))
						{
                            resourceAssignments = this.assignments[assignment.Task.Value.UniqueID.Value];
						}
						else
						{
							resourceAssignments = new List<pelnotec.Assignment>();
                            this.assignments.Add(assignment.Task.Value.UniqueID.Value, resourceAssignments);
						}

						resourceAssignments.Add(assignment);
					}

					// Null entries are skipped. A false result from any top-level task stops the
					// whole run and leaves HadError set.
					foreach (var task in project.Tasks)
					{
						if (task != null)
						{
						    if (this.DoTaskConversion(task, project, filteredUids, projectItem, prefilterItem, evaluator) == false)
						    {
                                HadError = true;
                                return false;
						    }
						}
					}

                    // Only outline-level-1 tasks start the rebuild. Deeper levels are reached
                    // through the recursion inside BuildOutlineChildren.
                    if(tasksForFile.Count() > 0)
                    {
                        List<IBelrovelTask> outlineParentTasks = tasksForFile.Where(task => task.OutlineLevel == 1).ToList();

                        foreach(var parent in outlineParentTasks)
                        {
                            BuildOutlineChildren(parent, tasksForFile);
                        }
                    }

					if(projectItem.UsingPrefilter)
					{
						var filteredTasks = new List<IBelrovelTask>();
                        // The project-filter result replaces the list only when it is non-empty.
                        // An empty or missing result keeps every converted task.
                        if ((projectItem.UseSPAFilter == false) && intermediaryTasks.IsNullOrEmpty() == false)
                        {
                            if (projectItem.UseQuickFilter)
                            {
                                this.LastError = "Quick filters are not supported with this version.  Please use a Project or SPA filter";
                                return false;
                            }

                            var qualifier = ProjectUtils.GetFullyQualifiedName(currentFile);
						    foreach(var task in tasksForFile)
						    {
							    // Reader tasks carry raw UniqueIDs, so each one is prefixed the
							    // same way DoTaskConversion prefixes converted tasks. With
							    // qualifier Q, UniqueID 42 matches the task ID "Q|42".
							    var result = intermediaryTasks.Exists(p => qualifier + "|" + p.UniqueID.Value == task.UniqueID);

							    if(result)
							    {
								    filteredTasks.Add(task);
							    }
						    }

						    tasksForFile = filteredTasks;
                        }
					}
					
					// Dictionary.Add throws on a key that is already present, and the generic
					// catch below turns that into a false result.
					tasksByProject.Add(projectInfoKey, tasksForFile);
					externalTaskUIDsByProject.Add(projectInfoKey, externalTaskUIDs);

					reader = null;
				}
			}
			catch (PELNOTECException pelnotecEx)
			{
				LastError = pelnotecEx.Message;
				failed = true;
			}
			catch (Exception e)
			{
				LastError = e.ToFormattedExceptionString();
				failed = true;
			}
            // failed is set only by the two catch blocks, so the result is true when every file
            // converted and false after any exception. The early returns inside the loop bypass
            // this and return false directly.
            return !failed;
	    }

        private void AddTaskRecursive(List<IBelrovelTask> tasks, IBelrovelTask root)
        {
            tasks.Add(root);

            foreach (var child in root.OutlineChildren)
            {
                AddTaskRecursive(tasks, child);
            }
        }

		/// <summary>
		/// Converts one reader task, then recurses into its sub-project tasks and child tasks,
		/// adding each kept result to tasksForFile. A task already in taskDictionary is only
		/// logged. Returns false after any exception except a warning-level PELNOTECException, with
		/// LastError set. The results of the recursive calls are not checked.
		/// </summary>
		private bool DoTaskConversion(pelnotec.Task task, pelnotec.Project project, Dictionary<string, string> filteredUids, ProjectFileSet projectItem, 
            SPAInternal.Objects.FilterItem prefilterItem, SPAInternal.FilterEvaluator filterInstance)
		{
			bool result = true;
			IBelrovelTask convertedTask = null;

			try
			{
				var uid = task.UniqueID.Value.ToString();
				var qualifier = ProjectUtils.GetFullyQualifiedName(currentFile);

				// A task that was already converted, for example as an outline child, is neither
				// converted nor added to tasksForFile again.
				if (taskDictionary.ContainsKey(uid))
				{
					convertedTask = taskDictionary[uid];
					var text = "Converted Task: " + convertedTask.Name + ", found as a child.  UID: " + convertedTask.UniqueID;
				    Globals.Log.WriteLogLine(LogType.Info, text);
				}
				else
				{
                    var text = "Converting Task: " + task.Name + "  UID: " + uid;
                    Globals.Log.WriteLogLine(LogType.Info, text);

			        try
			        {
                        convertedTask = this.ConvertTask(task, project, filteredUids, qualifier);
			        }
			        catch (PELNOTECException pelnotecEx)
			        {
			            if (pelnotecEx.IsWarning)
			            {
                            ExtractionUpdate?.Invoke(this, new TaskExtractionArgs()
                            {
                                HadWarning = true,
                                StatusText = "Warning reading task: " + pelnotecEx.Message,
                            });

			                // A warning-level conversion failure only skips this task. Returning
			                // true keeps the extraction of the remaining tasks going, while any
			                // other PELNOTECException is rethrown and fails the whole file.
			                return true;
			            }

                        throw;
			        }
                    
					if (ExtractionUpdate != null)
					{
						if (convertedTask.HadError)
						{
							ExtractionUpdate(this, new TaskExtractionArgs()
							{
								HadError = true,
								StatusText = convertedTask.LastMessage
							});
						}
						else if (convertedTask.HadWarning)
						{
							ExtractionUpdate(this, new TaskExtractionArgs()
							{
								HadWarning = true,
								StatusText = convertedTask.LastMessage
							});
						}
						else
						{
							ExtractionUpdate(this, new TaskExtractionArgs()
							{
								ProjectName = currentFile,
								TaskExtracted = true,
								StatusText = "Extracted task: " + convertedTask.Name
							});
							ExtractionUpdate(this, new TaskExtractionArgs()
							{
								StatusText = convertedTask.LastMessage
							});
						}
					}
					// The key here is the raw UniqueID because the qualified ID is assigned only
					// on the next line. Outline children go in under the qualified IDs that
					// ConvertTask already gave them.
					AddToTaskDictionary(uid, convertedTask);

					// Example: qualifier Q and uid "42" give UniqueID "Q|42", the form that the ID
					// comparisons elsewhere in this class expect.
					convertedTask.UniqueID = qualifier + "|" + uid;
					convertedTask.UniqueQualifier = qualifier;

                    Globals.Log.WriteLogLine(LogType.Info, "Task converted, final unique ID: " + convertedTask.UniqueID);

                    if (convertedTask != null)
                    {
                        var include = true;
                        // The SPA filter decides inclusion per task, and without a prefilter every
                        // converted task is kept. Excluded tasks are still in taskDictionary, so
                        // they are not converted again later.
                        if (projectItem.UsingPrefilter && projectItem.UseSPAFilter && prefilterItem != null)
                        {
                            include = filterInstance.Evaluate(convertedTask);
                        }

                        if (include)
                        {
                            convertedTask.StatusDate = currentStatusDate;
                            tasksForFile.Add(convertedTask);
                        }
                    }

                    // Sub-project tasks go through the same conversion, dictionary check and
                    // filter as top-level tasks, sharing this file's state.
                    if (task.SubProject != null && task.SubProject.Value != null && task.SubProject.Value.Tasks != null && task.SubProject.Value.Tasks.Count > 0)
                    {
                        foreach (var subTask in task.SubProject.Value.Tasks)
                        {
                            DoTaskConversion(subTask, project, filteredUids, projectItem, prefilterItem, filterInstance);
                        }
                    }
                    
                    if(task.ChildTasks != null && task.ChildTasks.Count > 0)
                    {
                        foreach(var childTask in task.ChildTasks)
                        {
                            DoTaskConversion(childTask, project, filteredUids, projectItem, prefilterItem, filterInstance);
                        }
                    }
				}
			}
			catch (Exception e)
			{
				result = false;
				LastError = e.ToFormattedExceptionString();
			}
			return result;
		}

		/// <summary>
		/// Copies each header value into a new ProjectInformation only when it is present, so
		/// absent values keep the object's defaults. Each resource is wrapped in a
		/// PELNOTECResource. ProjectName is read from the header's file name without a null check.
		/// </summary>
		private ProjectInformation GetProjectInformation(pelnotec.Project project, ProjectItemData projectItem)
		{
			var result = new ProjectInformation();

			// Duration values are nested, so the outer Value is checked for null before
			// Value.Value is read.
			if (project.Header.BaselineDuration != null && project.Header.BaselineDuration.Value != null)
			{
                result.BaselineDuration = project.Header.BaselineDuration.Value.Value;
			}

			if (project.Header.BaselineFinishDate != null)
			{
                result.BaselineFinishDate = project.Header.BaselineFinishDate.Value;
			}

            if (project.Header.BaselineStartDate != null)
			{
                result.BaselineStartDate = project.Header.BaselineStartDate.Value;
			}

			if(project.Header.HoursPerDay != null)
			{
                result.DayDuration = project.Header.HoursPerDay.Value;
			}

            if (project.Header.Duration != null && project.Header.Duration.Value != null)
			{
                result.Duration = project.Header.Duration.Value.Value;
			}

            if (project.Header.FinishDate != null)
			{
                result.FinishDate = project.Header.FinishDate.Value;
			}

            if (project.Header.StartDate != null)
			{
                result.StartDate = project.Header.StartDate.Value;
			}

            if (project.Header.LastModificationDate != null)
			{
                result.LastModificationDate = project.Header.LastModificationDate.Value;
			}

            if (project.Header.StatusDate != null)
			{
                result.StatusDate = project.Header.StatusDate.Value;
			}

			result.NewTasksCreatedAsManual = false;
		    result.ProjectName = project.Header.FileName.Name.Value;
			result.TaskProvider = this;

			foreach (pelnotec.Resource res in project.Resources)
			{
				result.ResourceList.Add(new PELNOTECResource(res));
			}

			return result;
		}

		/// <summary>
		/// Reads the file without a global.mpt and builds its information from that read.
		/// ConvertTasks calls this once per file, before its own full read.
		/// </summary>
		public ProjectInformation GetProjectInformation(ProjectItemData projectItem)
		{
            var reader = new Reader();
            if (!pelnotec.ConnectorRegistry.ConnectorTypes.Contains(typeof(MPXJConnectorType)))
            {
                pelnotec.ConnectorRegistry.Register(new MPXJConnectorType(), new MPXJTypeMap());
            }

		    var project = reader.Read(projectItem.Name, null);

			return GetProjectInformation(project, projectItem);
		}

		/// <summary>
		/// Lets the user pick one or more .mpp files and appends their paths to projects. Returns
		/// false and leaves the list unchanged when the dialog is cancelled.
		/// </summary>
		public bool SelectProjects(ref List<ProjectItemData> projects)
		{
			var dialog = new Microsoft.Win32.OpenFileDialog();
			var success = false;

			dialog.Filter = "Project Files (*.mpp)|*.mpp;";
			dialog.Multiselect = true;

			if (dialog.ShowDialog() == true)
			{
				foreach (var filename in dialog.FileNames)
				{
					projects.Add(new ProjectItemData() { Name = filename });
				}
				success = true;
			}

			return success;
		}

		/// <summary>
		/// Marks the open project's tasks whose "fullName|UniqueID" appears in tasks, compared
		/// case-insensitively, and unmarks the rest. It then applies the marked-task filter.
		/// Returns true without doing anything when no Project instance is available. Tasks whose
		/// COM calls fail are collected in ErrorTasks rather than failing the run.
		/// </summary>
		public bool PerformFilterOnTasks(List<string> tasks, bool highlightTasks, string justificationField = "")
		{
			bool result = true;
			ClearError();

			Globals.Log.WriteLogLine(LogType.Debug, "# of tasks to filter: " + tasks.Count);

			_MSProject msp = PCUtil.EnsureValidInstance();
			if (msp != null)
			{

				if (result)
				{
                    // If we have any tasks to mark to begin with, we should make sure the file is open
                    if(tasks.Count() > 0)
                    {
                        string errorMessage = ProjectUtils.TryOpenFile(this.activeProject.Name, false);

                        if ((string.IsNullOrEmpty(errorMessage) == false))
                        {
                            LastError = errorMessage + " . You may considering opening the file manually in Project first before attempting to run this filter again.";
                            return false;
                        }
                    }

					// Set of the requested IDs. Duplicates collapse, and the comparison ignores
					// case.
					var dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

					foreach (var task in tasks)
					{
						if (!dictionary.ContainsKey(task))
						{
							dictionary.Add(task, task);
						}
					}

				    // Auto-calculation stays off while tasks are marked. The finally block turns
				    // it back on only if it was automatic to begin with.
				    var initialSetting = ProjectUtils.GetCalculationSetting();
					ErrorTasks = new List<ErrorTask>();
					try
					{
                        ProjectUtils.ToggleAutoCalculation(false);
                        // All tasks are shown and selected so that the loop visits every task, not
                        // only the ones the current filter or outline leaves visible.
                        ProjectUtils.TryApplyAllTasksFilter();
                        ProjectUtils.TryShowAllTasks();
						msp.SelectAll();
					    if (msp.ActiveSelection == null || msp.ActiveSelection.Tasks == null)
					    {
					        // This return still runs the finally block, but it skips reapplying
					        // the filters and bringing Project to the foreground.
					        return true;
					    }

						foreach (Microsoft.Office.Interop.MSProject.Task task in msp.ActiveSelection.Tasks)
						{
							if (task != null)
							{
								try
								{
                                    var fullName = msp.ActiveProject.FullName;
                                    // A leading "<>\" on the project name is dropped before the ID
                                    // is built. For example, "<>\Plan" with UniqueID 5 gives
                                    // "Plan|5".
                                    if(fullName.Substring(0, 3) == @"<>\")
                                    {
                                        fullName = fullName.Substring(3, fullName.Length - 3);
                                    }

									var uid = fullName + "|" + task.UniqueID;
									if (dictionary.ContainsKey(uid))
									{
                                        Globals.Log.WriteLogLine(LogType.Info, "About to mark task: " + uid + " true");
                                        task.Marked = true;
									}
									else
									{
                                        Globals.Log.WriteLogLine(LogType.Info, "About to mark task: " + uid + " false");
                                        try
                                        {
										    task.Marked = false;
                                        }
                                        catch(Exception)
                                        {
                                            // Performance shortcut, tasks not yet marked will show a barber pole.
                                            // It's not an issue.
                                        }
									}
								}
								catch (System.Runtime.InteropServices.COMException)
								{
									// A failing task is recorded and skipped, and the loop carries
									// on with the next one.
									ErrorTasks.Add(new ErrorTask(task.UniqueID.ToString(), task.Project, task.Name));
								}
							}
						}
					}
					catch (Exception e)
					{
						result = false;
						LastError = e.ToFormattedExceptionString();
					}
					finally
					{
					    if (initialSetting == PjCalculation.pjAutomatic)
					    {
					        ProjectUtils.ToggleAutoCalculation(true);
					    }
					}

                    // Runs after calculation is restored: it clears the current filter, then
                    // applies the marked-task filter with highlightTasks passed through.
                    ProjectUtils.TryApplyAllTasksFilter();
                    ProjectUtils.RunMarkedTaskFilter(highlightTasks);

					OfficeUtils.ForceProjectToForeground((Microsoft.Office.Interop.MSProject.Application)msp);
				}
			}

			return result;
		}


		/// <summary>
		/// Only stores the item. PerformFilterOnTasks later opens this file before marking when it
		/// has tasks to mark.
		/// </summary>
		public bool SetActiveProject(ProjectItemData projectItem)
		{
			this.activeProject = projectItem;
			return true;
		}

		/// <summary>
		/// Opens the file, applies the named filter in Project and converts every selected task
		/// through ProjectTask, prefixing each ID with the file's qualifier. Returns null when the
		/// filter does not exist or any step throws, with LastError set. Returns an empty list when
		/// the filter selects nothing.
		/// </summary>
		public List<IBelrovelTask> RunFilter(ProjectItemData projectItem, string filterName)
		{
			ClearError();
			List<IBelrovelTask> result = null;
			try
			{
                ProjectUtils.TryOpenFile(projectItem.Name, false);

				if (!ProjectUtils.FilterExists(filterName))
				{
					LastError = "Filter: " + filterName + " does not exist";
					return result;
				}
                
                ProjectUtils.TryFilterApply(filterName, false, "", "");
				var msp = PCUtil.EnsureValidInstance();
				msp.SelectAll();

                var qualifier = ProjectUtils.GetFullyQualifiedName(projectItem.Name);

                result = new List<IBelrovelTask>();

				foreach (Microsoft.Office.Interop.MSProject.Task task in msp.ActiveSelection.Tasks)
				{
					if (task != null)
					{
                        var convertedTask = new ProjectTask(ProjectUtils.IsProject2010());
                        convertedTask.Initialize();
                        convertedTask.Convert(task, projectItem.Name, 0, null);
                        // Convert gives the raw UniqueID, and the qualifier prefix puts it in the
                        // same "qualifier|UID" form that ConvertTasks produces.
                        convertedTask.UniqueID = qualifier + "|" + convertedTask.UniqueID;

                        result.Add(convertedTask);
					}
				}
			}
			catch (Exception e)
			{
				LastError = e.ToFormattedExceptionString();
			}

			return result;
		}

        /// <summary>
        /// Names come from the cached filter list, so repeated calls for the same path do not read
        /// the file again.
        /// </summary>
        public List<string> GetFilterList(ProjectItemData projectItem)
        {
            var filters = this.GetFilters(projectItem);

            return filters.Select(p => p.FilterName).ToList();
        }

        /// <summary>
        /// Reads a file's filters once and caches them under its path. A default global.mpt path is
        /// looked up when none is configured. The global.mpt is passed to the reader only when that
        /// file exists.
        /// </summary>
        private List<pelnotec.FilterItem> GetFilters(ProjectItemData projectItem)
        {
            var key = projectItem.Name;

            if (filters.ContainsKey(key))
            {
                return filters[key];
            }

            var reader = new Reader();
            if (!pelnotec.ConnectorRegistry.ConnectorTypes.Contains(typeof(MPXJConnectorType)))
            {
                pelnotec.ConnectorRegistry.Register(new MPXJConnectorType(), new MPXJTypeMap());
            }

            pelnotec.Project project = null; 

            if (string.IsNullOrEmpty(GlobalMptFile))
            {
                GlobalMptFile = this.GetDefaultGlobalMPTFile();
            }

            if (File.Exists(GlobalMptFile))
            {
                project = reader.Read(projectItem.Name, GlobalMptFile, null);
            }
            else
            {
                project = reader.Read(projectItem.Name, null);
            }

            
            var result = new List<pelnotec.FilterItem>();
            foreach (pelnotec.FilterItem filter in project.Filters)
            {                
                result.Add(filter);
            }

            filters.Add(key, result);
            return result;
        }

		/// <summary>
		/// Applies the filter to the active project and counts the selected tasks. It counts all of
		/// them when filteredIds is null or empty, otherwise only those whose raw UniqueID string
		/// is in filteredIds. Returns 0 with LastError set when the filter is missing or a call
		/// throws.
		/// </summary>
		public int CountByFilter(string filterName, List<string> filteredIds)
		{
			ClearError();
			int result = 0;
			try
			{
				_MSProject msp = PCUtil.EnsureValidInstance();

			    if (!ProjectUtils.FilterExists(filterName))
			    {
			        LastError = "Filter: " + filterName + " does not exist";
			        return 0;
			    }

                msp.FilterApply(filterName, false, "", "");
				msp.SelectSheet();
				if (filteredIds.IsNullOrEmpty())
				{
					result = msp.ActiveSelection.Tasks == null ? 0 : msp.ActiveSelection.Tasks.Count;
				}
				else if (msp.ActiveSelection != null && msp.ActiveSelection.Tasks != null)
				{
					foreach (Microsoft.Office.Interop.MSProject.Task task in msp.ActiveSelection.Tasks)
					{
						if (task != null)
						{
							// This compares the bare UniqueID, not the qualified "qualifier|UID"
							// form, using a case-sensitive List lookup.
							if (filteredIds.Contains(task.UniqueID.ToString()))
							{
								result++;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				HadError = true;
				LastError = e.ToFormattedExceptionString();
			}
			return result;
		}

		public bool IsConfigured(Dictionary<string, string> settings)
		{
			return true;
		}

	    /// <summary>
	    /// Returns a converted copy of the single selected task. Returns null when no task or
	    /// several tasks are selected, or when the conversion fails.
	    /// </summary>
	    public IBelrovelTask GetSelectedTask()
	    {
            IBelrovelTask result = null;

            var selection = ProjectUtils.TryGetActiveSelection();

            if (selection != null && selection.Tasks != null && selection.Tasks.Count == 1)
            {
                var convertedTask = new ProjectTask(ProjectUtils.IsProject2010());
                convertedTask.Initialize();
                // Task collections from Project are indexed from 1, so Tasks[1] is the one
                // selected task.
                if (convertedTask.Convert(selection.Tasks[1], selection.Application.ActiveProject.FullName, 0, null) == true)
                {
                    result = convertedTask.Copy();
                    // The copy's ID is prefixed with its own UniqueQualifier, giving the
                    // "qualifier|UID" form used by the other members.
                    result.UniqueID = result.UniqueQualifier + "|" + result.UniqueID;
                }
            }

            return result;
	    }

        public bool HasCustomSettings
        {
            get
            {
                return true;
            }
        }

		/// <summary>
		/// Shows the settings window, prefilled from settings. On OK, an empty path is replaced by
		/// the default, which is written both to settings and to GlobalMptFile. A non-empty path is
		/// written to settings only. Cancel leaves settings untouched and returns false.
		/// </summary>
		public bool ShowCustomSettingsForm(ref Dictionary<string, string> settings)
		{
            var window = new PELNOTECProviderSettingsWindow();

            var success = false;

            if(settings.ContainsKey("GlobalMptFile"))
            {
                window.GlobalMptFile = settings["GlobalMptFile"];
            }

            if (window.ShowDialog() == true)
            {
                success = true;

                if(window.GlobalMptFile == "")
                {
                    GlobalMptFile = GetDefaultGlobalMPTFile();
                    settings["GlobalMptFile"] = GlobalMptFile;
                }
                else
                {
                    settings["GlobalMptFile"] = window.GlobalMptFile;
                }
            }
            return success;
		}

		public string RenderItemName(ProjectItemData projectItemData)
		{
			return projectItemData.Name; 
		}

		public string RenderItemShortName(ProjectItemData projectItemData)
		{
            // Used in progress messages: the path is reduced to its file name without extension.
            return Path.GetFileNameWithoutExtension(projectItemData.Name.RemoveInvalidDirectoryChars());
		}

        public bool HasDefaultSettings
        {
            get
            {
                return true;
            }
        }

		/// <summary>
		/// The default value is an empty string when no Global.mpt is found.
		/// </summary>
		public Dictionary<string, string> GetDefaultSettings()
		{
			return new Dictionary<string, string>() { {"GlobalMptFile", GetDefaultGlobalMPTFile()} };
		}

		public List<CriteriaFieldDefinition> GetCustomFields()
		{
			var manager = new ProjectCriteriaManager();

		    return manager.GetUserFields();
		}

		public object GetFieldValue(CriteriaFieldDefinition fieldDefinition, IBelrovelTask task)
		{
			return ProjectTaskDriverUtils.ExtractProjectField(fieldDefinition, task);
		}

		public bool CanRunFilter
		{
			get { return true; }
		}

		/// <summary>
		/// Takes the global.mpt path from settings, or looks up the default and adds it to
		/// settings. Fails when the resulting path is empty, for example when no default file was
		/// found. The path is not checked for existence here.
		/// </summary>
		public bool Initialize(Dictionary<string, string> settings)
		{
			ClearError();
			
			if (settings.ContainsKey("GlobalMptFile"))
            {
                GlobalMptFile = settings["GlobalMptFile"];
            }
            else
            {
                GlobalMptFile = GetDefaultGlobalMPTFile();
                settings.Add("GlobalMptFile", GlobalMptFile);
            }


            if (string.IsNullOrEmpty(settings["GlobalMptFile"]))
            {
                LastError = "Global.mpt file not found.  Please select the location of your global.mpt file.";
                return false;
            }

		    return true;
		}

	    public string ImageFilename 
		{
			get 
			{ 
				return "/SPAInternal;component/assets/images/project-pelnotec.png";
			}
		}

		/// <summary>
		/// Builds a PELNOTECTask for one reader task with that task's assignments and returns a
		/// copy. A converted copy of each child task is attached as an outline child with a
		/// qualified ID. Returns null when Convert reports false, and throws when a converted task
		/// has no child list.
		/// </summary>
		private IBelrovelTask ConvertTask(pelnotec.Task task, pelnotec.Project project, Dictionary<string, string> filteredTasks, string qualifier)
		{
			List<pelnotec.Assignment> assignments = null;
		    // Tasks without assignments pass null to PELNOTECTask.
		    if (this.assignments.ContainsKey(task.UniqueID.Value))
			{
                assignments = this.assignments[task.UniqueID.Value];
			}

			IBelrovelTask result = null;
			var converted = new PELNOTECTask(project, assignments);
			converted.Initialize();
			if(converted.Convert(task, project.Header.FileName.FullFileName, filteredTasks))
			{
				result = converted.Copy();

                if (task.ChildTasks == null)
                {
                    // This is not a PELNOTECException, so it bypasses the warning path in
                    // DoTaskConversion and makes that call return false.
                    throw new Exception("Missing subproject " + task.Name.Value + ".  Make sure all subprojects are included in your project file.");
                }

                foreach (pelnotec.Task childTask in task.ChildTasks)
                {
					var child = this.ConvertTask(childTask, project, filteredTasks, qualifier);

					// Children are qualified here, while the top-level result is qualified
					// afterwards by DoTaskConversion.
					child.UniqueID = qualifier + "|" + childTask.UniqueID.Value;
					child.UniqueQualifier = qualifier;

					result.OutlineChildren.Add(child);
				}
			}

			return result;
		}

        /// <summary>
        /// Example: with levels A1, B2, C3, D2, E1 and parent A, the run is B, C and D, and all
        /// three are added to A. B is then processed over that run and gets C, while C and D get
        /// nothing. Children already present are skipped by UniqueID, so tasks that ConvertTask
        /// attached earlier are not added twice.
        /// </summary>
        private void BuildOutlineChildren(IBelrovelTask parent, List<IBelrovelTask> list)
        {
            // Every task after the parent, up to the next one at or above its outline level.
            List<IBelrovelTask> childTasksFromList = list.SkipWhile(p => p.UniqueID != parent.UniqueID).Skip(1).TakeWhile(p => p.OutlineLevel > parent.OutlineLevel).ToList();
            foreach (var task in childTasksFromList)
            {
                if (parent.OutlineChildren.Where(p => p.UniqueID == task.UniqueID).Count() == 0)
                {
                    parent.OutlineChildren.Add(task);
                }

                BuildOutlineChildren(task, childTasksFromList);
            }
        }

		/// <summary>
		/// Adds a task and, recursively, all of its outline children. A key that already exists
		/// keeps its first task.
		/// </summary>
		private void AddToTaskDictionary(string projectUniqueId, IBelrovelTask convertedTask)
		{
			
			if (!this.taskDictionary.ContainsKey(projectUniqueId))
			{
				this.taskDictionary.Add(projectUniqueId, convertedTask);
			}

            if(convertedTask.OutlineChildren != null && convertedTask.OutlineChildren.Count > 0)
            {
                foreach(var child in convertedTask.OutlineChildren)
                {
                    this.AddToTaskDictionary(child.UniqueID, child); 
                }
            }
		}

		private void ClearError()
		{
			LastError = "";
		}

		/// <summary>
		/// Probes numbered folders from 20 down to 6 under the roaming application-data path and
		/// returns the first Global.mpt found. Returns an empty string when none exists.
		/// </summary>
		private string GetDefaultGlobalMPTFile()
		{
			var fileName = "";

			var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Microsoft\\MS Project\\";
			for(int i = 20; i > 5; i--)
			{
				string testPath = appData + i + "\\1033\\Global.mpt";
				if(File.Exists(testPath))
				{
					fileName = testPath;
					break;
				}
			}

			return fileName;
		}

        /// <summary>
        /// Removes the connector registration using this driver's own connector and type-map
        /// fields.
        /// </summary>
        public void Dispose()
	    {
	        pelnotec.ConnectorRegistry.UnRegister(this.connectorType, this.mpxjTypeMap);
	    }
	}
}
