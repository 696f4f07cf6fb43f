/*
 * Reads UN/CEFACT XML project files, turns them into the application's project summaries and task
 * objects, and passes filter results to an external viewer process. ConvertTasks and
 * GetProjectInformation each build a reader with validation off and load the schema before reading
 * any file. ConvertTasks then sends each file through UNCEFACTConvertProjectInfo and
 * UNCEFACTConvertTasks, and UNCEFACTConvertTasks builds the outline tree and hands link data to
 * UNCEFACTConvertRelationships. Failures are caught and recorded through clearError and addError
 * in LastError and HadError. SetActiveProject must be called before PerformFilterOnTasks, which
 * makes sure the viewer is running and then writes one line to it over a named pipe.
 */
using System.Collections.Generic;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;
using System.IO;
using System.Xml;
using System;
using Microsoft.Win32;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Linq;
using System.IO.Pipes;
using System.Threading;

namespace ProjectTaskDriver
{
    internal class UNCEFACTTaskDriver : ITaskProvider
    {
        /// <summary>
        /// These four fields are overwritten by Initialize from the settings dictionary.
        /// ShowCustomSettingsForm reads and writes the same keys in the dictionary, not these
        /// fields.
        /// </summary>
        string _schemaVersion = "D10A";
        bool _validateEveryRun = true;
        double _daysPerWeek = UNCEFACTDataConstants.UNCEFACTDaysPerWeek;
        double _weeksPerMonth = UNCEFACTDataConstants.UNCEFACTWeeksPerMonth;
        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE. StartSPV and SPVInstalled both read its
        /// InstalledDir value to find spv.exe.
        /// </summary>
        string spvRegistryKey = @"SOFTWARE\Belrovel Software\Belrovel Project Viewer";

        /// <summary>
        /// Set only by SetActiveProject. PerformFilterOnTasks refuses to run while it is null, and
        /// EnsureSPVAlive passes its Name to a newly launched viewer.
        /// </summary>
        private ProjectItemData activeProject;

        public string Id
        {
            // Fixed identifier that ConvertTasks passes to ExtractedTaskInformation.FromProject
            // for each project it reads.
            get { return "{5cbf910d-f599-4d97-a3ba-a35100ae15cf}"; }
        }

        public string ProviderName
        {
            get { return "UN/CEFACT IMS XML File"; }
        }

        public bool IsProFeature
        {
            get { return false; }
        }

        /// <summary>
        /// LastError and HadError are reset by clearError at the start of ConvertTasks and
        /// GetProjectInformation, and set by addError when a step fails.
        /// </summary>
        public string LastError { get; private set; }

        public bool HadError { get; private set; }

        public EventHandler<TaskExtractionArgs> ExtractionUpdate { get; set; }

        public void ClearAllListeners()
        {
        }

        public List<ErrorTask> ErrorTasks { get; set; }

        /// <summary>
        /// Reads each file in projectSet with one shared reader. For each file it converts the
        /// project info and the tasks, replaces any projectInfo entry keyed by that file name, and
        /// adds the task list under an ExtractedTaskInformation key. It returns false at the first
        /// failing file, with the reason in LastError. Entries already added for earlier files stay
        /// in both dictionaries.
        /// </summary>
        public bool ConvertTasks(Dictionary<ExtractedTaskInformation, List<IBelrovelTask>> tasksByProject, Dictionary<string, ProjectInformation> projectInfo, ProjectSetPackage projectSet, Dictionary<ExtractedTaskInformation, List<string>> externalTaskUIDsByProject)
        {
            clearError();
            UNCEFACTFileReader ufr = new UNCEFACTFileReader();
            //validation in meantime only ever performed by full project sets
            ufr.Validate = false;
            try
            {
                // The schema has to load before any ReadProject call. If it fails, the method
                // stops before touching any project.
                ufr.LoadSchema(UNCEFACTSchemas.SchemaCachePath, UNCEFACTSchemas.SchemaPath);
            }
            catch (IOException ex)
            {
                addError("Couldn't locate schema '" + UNCEFACTSchemas.SchemaPath + "'.");
                return false;
            }
            catch (Exception ex)
            {
                addError("Uncaught exception: " + ex.Message + "\n" + ex.StackTrace);
                return false;
            }

            foreach (ProjectFileSet project in projectSet.ProjectItems)
            {
                // Progress is reported only when a listener is attached. TaskExtracted is false
                // because this update fires before any task of the file is produced.
                if (ExtractionUpdate != null)
                {
                    string displayText = "Reading tasks from file: " + RenderItemShortName(project.CreateProjectItemData()) + " (this may be a few minutes for large files)";
                    ExtractionUpdate(this, new TaskExtractionArgs { ProjectName = RenderItemShortName(project.CreateProjectItemData()), StatusText = displayText, TaskExtracted = false });
                }

                ProjectInformation info = null;
                List<IBelrovelTask> tasks = null;
                try
                {
                    // Reading and both conversions share one try block. A failure in any of them
                    // ends the whole run with one of the messages below; this covers a
                    // DateTime.Parse or Double.Parse on a malformed value and a duplicate task ID,
                    // both of which reach the generic catch.
                    UNCEFACTData ufd = ufr.ReadProject(project.FileName);
                    info = UNCEFACTConvertProjectInfo(ufd.ProjectData);
                    tasks = UNCEFACTConvertTasks(ufd.ProjectData, ufd.TasksData, ufd.RelationshipsData);
                }
                catch (System.Security.SecurityException ex)
                {
                    addError("You do not have sufficient permissions to access '" + project.FileName + "'.");
                    return false;
                }
                catch (FileNotFoundException ex)
                {
                    addError("The file '" + project.FileName + "' does not exist.\n\n" + ex.Message + "\n" + ex.StackTrace);
                    return false;
                }
                catch (XmlException ex)
                {
                    addError("The project file is not valid xml. Run a UN/CEFACT Validation Report on the project for more details.");
                    return false;
                }
                catch (System.Xml.Schema.XmlSchemaException ex)
                {
                    addError("The project failed UN/CEFACT validation. Run a UN/CEFACT Validation Report on the project for more details.");
                    return false;
                }
                catch (UNCEFACTMissingDataException ex)
                {
                    addError("The project was missing necessary data. Run a UN/CEFACT Validation Report on the project for more details.");
                    return false;
                }
                catch (Exception ex)
                {
                    addError("Uncaught exception: " + ex.Message + "\n" + ex.StackTrace);
                    return false;
                }

                // Removing first lets a file already present in the dictionary be converted again
                // without Add throwing.
                if (projectInfo.ContainsKey(project.FileName))
                {
                    projectInfo.Remove(project.FileName);
                }
                projectInfo.Add(project.FileName, info);

                // SPVInstalled runs once per project, so the registry and file check repeat for
                // every file in the set.
                ExtractedTaskInformation eTaskInfo = ExtractedTaskInformation.FromProject(project, Id, SPVInstalled());

                tasksByProject.Add(eTaskInfo, tasks);
            }

            return true;
        }

        private void clearError()
        {
            HadError = false;
            LastError = "";
        }

        /// <summary>
        /// Appends without a separator. Every caller returns right after calling it, so in practice
        /// one message is recorded per run.
        /// </summary>
        private void addError(string error)
        {
            HadError = true;
            LastError += error;
        }

        /// <summary>
        /// Builds the project-level summary. A date is parsed only when its source string is
        /// non-empty, and DateTime.MinValue stands for a missing date. Start and finish each prefer
        /// the actual date, then the baseline, then the estimate. The modification date prefers
        /// last-modified over creation.
        /// </summary>
        private ProjectInformation UNCEFACTConvertProjectInfo(UNCEFACTProjectData projectData)
        {
            ProjectInformation projectInfo = new ProjectInformation();
            projectInfo.TaskProvider = this;
            projectInfo.NewTasksCreatedAsManual = false;

            if (string.IsNullOrEmpty(projectData.FileLastModifiedDate))
            {
                projectInfo.LastModificationDate = string.IsNullOrEmpty(projectData.FileCreationDate) ? DateTime.MinValue : DateTime.Parse(projectData.FileCreationDate.raw());
            }
            else
            {
                projectInfo.LastModificationDate = DateTime.Parse(projectData.FileLastModifiedDate.raw());
            }

            // Falls back to the file name when the project carries no name.
            projectInfo.ProjectName = string.IsNullOrEmpty(projectData.Name) ? projectData.Filename.raw() : projectData.Name.raw();
            // Converts the hours-per-day duration string to minutes. A result of -1 is treated as
            // unusable and replaced by the default hours per day; otherwise minutes become hours,
            // so 480 minutes gives a DayDuration of 8.
            double dayMinutes = UNCEFACTDataTransformations.UNCEFACTDurationStringToMinutes(projectData.HoursPerDay.raw(), UNCEFACTDataConstants.UNCEFACTHoursPerDay);
            projectInfo.DayDuration = dayMinutes == -1 ? UNCEFACTDataConstants.UNCEFACTHoursPerDay : dayMinutes / 60.0;

            // The file's effective finish becomes the status date. UNCEFACTConvertTasks copies the
            // same value into every task.
            projectInfo.StatusDate = string.IsNullOrEmpty(projectData.FileEffectiveFinish) ? DateTime.MinValue : DateTime.Parse(projectData.FileEffectiveFinish.raw());
            projectInfo.BaselineStartDate = string.IsNullOrEmpty(projectData.BaselineStart) ? DateTime.MinValue : DateTime.Parse(projectData.BaselineStart.raw());
            projectInfo.BaselineFinishDate = string.IsNullOrEmpty(projectData.BaselineFinish) ? DateTime.MinValue : DateTime.Parse(projectData.BaselineFinish.raw());

            if (string.IsNullOrEmpty(projectData.ActualStart))
            {
                if (string.IsNullOrEmpty(projectData.BaselineStart))
                {
                    projectInfo.StartDate = string.IsNullOrEmpty(projectData.EstimatedStart) ? DateTime.MinValue : DateTime.Parse(projectData.EstimatedStart.raw());
                }
                else
                {
                    projectInfo.StartDate = DateTime.Parse(projectData.BaselineStart.raw());
                }
            }
            else
            {
                projectInfo.StartDate = DateTime.Parse(projectData.ActualStart.raw());
            }

            if (string.IsNullOrEmpty(projectData.ActualFinish))
            {
                if (string.IsNullOrEmpty(projectData.BaselineFinish))
                {
                    projectInfo.FinishDate = string.IsNullOrEmpty(projectData.EstimatedFinish) ? DateTime.MinValue : DateTime.Parse(projectData.EstimatedFinish.raw());
                }
                else
                {
                    projectInfo.FinishDate = DateTime.Parse(projectData.BaselineFinish.raw());
                }
            }
            else
            {
                projectInfo.FinishDate = DateTime.Parse(projectData.ActualFinish.raw());
            }

            return projectInfo;
        }

        /// <summary>
        /// Converts each task record into a BelrovelTask in one pass, indexing tasks by ID and
        /// collecting children by parent outline number. It then attaches the children and converts
        /// the relationships. The result keeps the order of tasksData. Missing dates are
        /// DateTime.MinValue throughout, and every fallback below tests for that value.
        /// </summary>
        private List<IBelrovelTask> UNCEFACTConvertTasks(UNCEFACTProjectData projectData, List<UNCEFACTTaskData> tasksData, List<UNCEFACTRelationshipData> relationshipsData)
        {
            List<IBelrovelTask> tasks = new List<IBelrovelTask>();
            // ID-to-task map used by UNCEFACTConvertRelationships. Add throws on a repeated task
            // ID.
            Dictionary<string, IBelrovelTask> taskLookupByID = new Dictionary<string, IBelrovelTask>();
            // Maps a parent outline number such as "1.2" to the tasks one level below it, such as
            // "1.2.1" and "1.2.2". Children are collected whether or not their parent has been
            // seen yet.
            Dictionary<string, List<IBelrovelTask>> parentLookupByOutlineNumber = new Dictionary<string, List<IBelrovelTask>>();

            foreach (UNCEFACTTaskData ufTask in tasksData)
            {
                BelrovelTask task = new BelrovelTask();
                task.Name = ufTask.Name.raw();
                task.StatusDate = string.IsNullOrEmpty(projectData.FileEffectiveFinish) ? DateTime.MinValue : DateTime.Parse(projectData.FileEffectiveFinish.raw());
                task.Active = true;
                task.ActualStart = string.IsNullOrEmpty(ufTask.ActualStart) ? DateTime.MinValue : DateTime.Parse(ufTask.ActualStart.raw());
                task.ActualFinish = string.IsNullOrEmpty(ufTask.ActualFinish) ? DateTime.MinValue : DateTime.Parse(ufTask.ActualFinish.raw());

                //do our best to get the actual duration time if the remaining duration is zero and the total duration time exists and then fall back on the actual times
                if (!string.IsNullOrEmpty(ufTask.TotalDuration) && !string.IsNullOrEmpty(ufTask.RemainingDuration) && UNCEFACTDataTransformations.UNCEFACTDurationStringToMinutes(ufTask.RemainingDuration.raw()) == 0)
                {
                    // When no work remains, the whole total duration counts as actual. Otherwise
                    // the span from actual start to actual finish is used, and with neither
                    // ActualDuration keeps its default.
                    task.ActualDuration = UNCEFACTDataTransformations.UNCEFACTDurationStringToMinutes(ufTask.TotalDuration.raw());
                }
                else if (task.ActualStart != DateTime.MinValue && task.ActualFinish != DateTime.MinValue)
                {
                    task.ActualDuration = UNCEFACTDataTransformations.UNCEFACTDateRangeToMinutes(task.ActualStart, task.ActualFinish);
                }

                // Baseline dates prefer the late variant and fall back to the early one only when
                // the late one is missing.
                task.BaselineStart = string.IsNullOrEmpty(ufTask.BaselineStartLate) ? DateTime.MinValue : DateTime.Parse(ufTask.BaselineStartLate.raw());
                task.BaselineFinish = string.IsNullOrEmpty(ufTask.BaselineFinishLate) ? DateTime.MinValue : DateTime.Parse(ufTask.BaselineFinishLate.raw());

                if (task.BaselineStart == DateTime.MinValue && !string.IsNullOrEmpty(ufTask.BaselineStartEarly))
                {
                    task.BaselineStart = DateTime.Parse(ufTask.BaselineStartEarly.raw());
                }

                if (task.BaselineFinish == DateTime.MinValue && !string.IsNullOrEmpty(ufTask.BaselineFinishEarly))
                {
                    task.BaselineFinish = DateTime.Parse(ufTask.BaselineFinishEarly.raw());
                }

                // An explicit baseline duration wins. Without one, the duration is derived from
                // the baseline dates when both exist.
                if (string.IsNullOrEmpty(ufTask.BaselineDuration))
                {
                    if (task.BaselineStart != DateTime.MinValue && task.BaselineFinish != DateTime.MinValue)
                    {
                        task.BaselineDuration = UNCEFACTDataTransformations.UNCEFACTDateRangeToMinutes(task.BaselineStart, task.BaselineFinish);
                    }
                }
                else
                {
                    task.BaselineDuration = UNCEFACTDataTransformations.UNCEFACTDurationStringToMinutes(ufTask.BaselineDuration.raw());
                }

                if (!string.IsNullOrEmpty(ufTask.StartVarianceDurationMeasure))
                {
                    task.StartVariance = UNCEFACTDataTransformations.UNCEFACTDurationStringToMinutes(ufTask.StartVarianceDurationMeasure.raw());
                }

                if (!string.IsNullOrEmpty(ufTask.FinishVarianceDurationMeasure))
                {
                    task.FinishVariance = UNCEFACTDataTransformations.UNCEFACTDurationStringToMinutes(ufTask.FinishVarianceDurationMeasure.raw());
                }
                
                // ASAP is the default. With several constraints the last one in the list decides
                // the type, and an unknown code resets it to ASAP.
                task.ConstraintType = ConstraintType.ASAP;

                if (ufTask.Constraints != null)
                {
                    foreach (var constraint in ufTask.Constraints)
                    {
                        // Only the text before the first ';' is used as the constraint code.
                        string constraintType = constraint.Split(';')[0].raw();
                        switch (constraintType)
                        {
                            case "SNET":
                                task.ConstraintType = ConstraintType.SNET;
                                break;
                            case "SNLT":
                                task.ConstraintType = ConstraintType.SNLT;
                                break;
                            case "FNET":
                                task.ConstraintType = ConstraintType.FNET;
                                break;
                            case "FNLT":
                                task.ConstraintType = ConstraintType.FNLT;
                                break;
                            case "MSON":
                                task.ConstraintType = ConstraintType.MSON;
                                break;
                            case "MFON":
                                task.ConstraintType = ConstraintType.MFON;
                                break;
                            default:
                                task.ConstraintType = ConstraintType.ASAP;
                                break;
                        }
                    }
                }

                task.Subproject = string.Empty;

                // Only the exact lower-case string "true" marks a task critical.
                task.Critical = (ufTask.Critical.raw().Equals("true") ? true : false);
                task.EarlyStart = string.IsNullOrEmpty(ufTask.CurrentStartEarly) ? DateTime.MinValue : DateTime.Parse(ufTask.CurrentStartEarly.raw());
                task.EarlyFinish = string.IsNullOrEmpty(ufTask.CurrentFinishEarly) ? DateTime.MinValue : DateTime.Parse(ufTask.CurrentFinishEarly.raw());
                task.LateStart = string.IsNullOrEmpty(ufTask.CurrentStartLate) ? DateTime.MinValue : DateTime.Parse(ufTask.CurrentStartLate.raw());
                task.LateFinish = string.IsNullOrEmpty(ufTask.CurrentFinishLate) ? DateTime.MinValue : DateTime.Parse(ufTask.CurrentFinishLate.raw());

                // A -1 result means there is no usable total duration. The fallback derives one
                // from the early dates, then the late dates, then uses 0. This runs before the
                // actual dates overwrite the early and late dates below, so it works on scheduled
                // dates.
                task.Duration = UNCEFACTDataTransformations.UNCEFACTDurationStringToMinutes(ufTask.TotalDuration.raw());
                if (task.Duration == -1)
                {
                    if (task.EarlyStart != DateTime.MinValue && task.EarlyFinish != DateTime.MinValue)
                    {
                        task.Duration = UNCEFACTDataTransformations.UNCEFACTDateRangeToMinutes(task.EarlyStart, task.EarlyFinish);
                    }
                    else if (task.LateStart != DateTime.MinValue && task.LateFinish != DateTime.MinValue)
                    {
                        task.Duration = UNCEFACTDataTransformations.UNCEFACTDateRangeToMinutes(task.LateStart, task.LateFinish);
                    }
                    else
                    {
                        task.Duration = 0;
                    }
                }

                // Once actual dates exist they replace both the early and the late dates, so a
                // started task has equal early and late start.
                if (!string.IsNullOrEmpty(ufTask.ActualStart))
                {
                    task.EarlyStart = task.LateStart = DateTime.Parse(ufTask.ActualStart.raw());
                }
                if (!string.IsNullOrEmpty(ufTask.ActualFinish))
                {
                    task.EarlyFinish = task.LateFinish = DateTime.Parse(ufTask.ActualFinish.raw());
                }

                // A task is external only when both IDs are present and differ after trimming. For
                // example, a project ID "P1" and a task project ID " P1 " count as the same
                // project.
                if (string.IsNullOrEmpty(projectData.ID.raw()) || string.IsNullOrEmpty(ufTask.ProjectID.raw()))
                {
                    task.ExternalTask = false;
                }
                else
                {
                    task.ExternalTask = !projectData.ID.raw().Trim().Equals(ufTask.ProjectID.raw().Trim());
                }

                // firstValidOrMinValue takes the first non-empty string in argument order. Start
                // uses current early, then baseline early; finish uses current early, then
                // estimated, then baseline early.
                task.Start = firstValidOrMinValue(ufTask.CurrentStartEarly.raw(), ufTask.BaselineStartEarly.raw());
                task.Finish = firstValidOrMinValue(ufTask.CurrentFinishEarly.raw(), ufTask.EstimatedFinish.raw(), ufTask.BaselineFinishEarly.raw());

                // Without a free float value, slack comes from the gap between the early and late
                // dates. For a started or finished task those are the actual dates set above, so
                // the range has the same date at both ends. Finish slack also serves as free
                // slack.
                if (string.IsNullOrEmpty(ufTask.FreeFloat))
                {
                    task.StartSlack = task.FinishSlack = 0;
                    if (task.EarlyStart != DateTime.MinValue && task.LateStart != DateTime.MinValue)
                    {
                        task.StartSlack = UNCEFACTDataTransformations.UNCEFACTDateRangeToMinutes(task.EarlyStart, task.LateStart);
                    }
                    if (task.EarlyFinish != DateTime.MinValue && task.LateFinish != DateTime.MinValue)
                    {
                        task.FinishSlack = UNCEFACTDataTransformations.UNCEFACTDateRangeToMinutes(task.EarlyFinish, task.LateFinish);
                    }
                    task.FreeSlack = task.FinishSlack;
                }
                else
                {
                    // A given free float sets finish slack and free slack. It sets start slack too
                    // unless the task has an actual start, in which case start slack is 0.
                    double freeFloat = UNCEFACTDataTransformations.UNCEFACTDurationStringToMinutes(ufTask.FreeFloat.raw());
                    task.FinishSlack = freeFloat;
                    task.StartSlack = string.IsNullOrEmpty(ufTask.ActualStart) ? freeFloat : 0;
                    task.FreeSlack = freeFloat;
                }

                task.ID = ufTask.ID.raw().Trim();

                // Type codes are compared after trimming. "MS" marks a milestone here and "SUM" a
                // summary task below; a missing type sets neither.
                task.Milestone = !string.IsNullOrEmpty(ufTask.Type) && ufTask.Type.raw().Trim().Equals("MS");

                task.Notes = ufTask.Description.raw();
                if (!string.IsNullOrEmpty(ufTask.CalculatedCompletionPercent))
                {
                    // Parsed with the invariant culture, so "12.5" reads the same whatever the
                    // machine locale.
                    task.PercentComplete = Double.Parse(ufTask.CalculatedCompletionPercent.raw(), CultureInfo.InvariantCulture);
                }
                // Path.GetFileName drops any directory part, so "plans/alpha.xml" gives
                // "alpha.xml".
                task.Project = Path.GetFileName(projectData.Filename);

                // Remaining duration comes from the file when present. Otherwise it is estimated
                // as Duration times (1 - PercentComplete), so 480 minutes at 0.25 gives 360. It
                // stays unset when the completion percent or the total duration is missing.
                if (string.IsNullOrEmpty(ufTask.RemainingDuration))
                {
                    if (!string.IsNullOrEmpty(ufTask.CalculatedCompletionPercent) && !string.IsNullOrEmpty(ufTask.TotalDuration))
                    {
                        task.RemainingDuration = task.Duration * (1.0 - task.PercentComplete);
                    }
                }
                else
                {
                    task.RemainingDuration = UNCEFACTDataTransformations.UNCEFACTDurationStringToMinutes(ufTask.RemainingDuration.raw());
                }

                // Without an actual start or a completion percent, Stop and Resume both equal
                // Start. Otherwise completed work is laid out after ActualStart: Duration 960 at
                // PercentComplete 0.5 gives 480 working minutes, Resume is ActualStart plus
                // 480/60/hours-per-day days, and Stop is one minute of working time earlier.
                if (string.IsNullOrEmpty(ufTask.ActualStart) || string.IsNullOrEmpty(ufTask.CalculatedCompletionPercent))
                {
                    task.Stop = task.Resume = task.Start;
                }
                else if (!string.IsNullOrEmpty(ufTask.TotalDuration))
                {
                    double workingMins = task.Duration * task.PercentComplete;
                    task.Stop = dateOffsetByWorkingMinutes(task.ActualStart, workingMins - 1);
                    task.Resume = dateOffsetByWorkingMinutes(task.ActualStart, workingMins);
                }
                
                task.Summary = !string.IsNullOrEmpty(ufTask.Type) && ufTask.Type.raw().Trim().Equals("SUM");

                if (!string.IsNullOrEmpty(ufTask.TotalFloat))
                {
                    task.TotalSlack = UNCEFACTDataTransformations.UNCEFACTDurationStringToMinutes(ufTask.TotalFloat.raw());
                }

                // UniqueID equals ID. UniqueQualifier prefixes it with the project file name and
                // '|', so file name F and ID 12 give "F|12", which keeps IDs from different files
                // apart.
                task.UniqueID = ufTask.ID.raw().Trim();
                task.UniqueQualifier = projectData.Filename.raw() + "|" + task.UniqueID;

                task.OutlineChildren = new List<IBelrovelTask>();

                // Link strings start empty so UNCEFACTConvertRelationships can append entries to
                // them.
                task.Predecessors = "";
                task.Successors = "";
                task.UniqueIDPredecessors = "";
                task.UniqueIDSuccessors = "";

                // Resource names are joined with commas and empty names are skipped, so names A,
                // (empty), B give "A,B".
                if (ufTask.Assignments != null)
                {
                    StringBuilder resourceNamesBuf = new StringBuilder();
                    foreach (var assignment in ufTask.Assignments)
                    {
                        if (!string.IsNullOrEmpty(assignment.ResourceName))
                        {
                            resourceNamesBuf.Append(assignment.ResourceName.raw());
                            resourceNamesBuf.Append(",");
                        }
                    }

                    if (resourceNamesBuf.Length > 0)
                    {
                        //remove extra "," at end
                        resourceNamesBuf.Remove(resourceNamesBuf.Length - 1, 1);
                        // A single DummyResource is added whenever at least one name exists,
                        // however many names there are.
                        task.Resources.Add(new DummyResource());
                    }

                    task.ResourceNames = resourceNamesBuf.ToString();
                }
                else
                {
                    task.ResourceNames = string.Empty;
                }

                // Known keys map to task fields. Numeric values are parsed with the invariant
                // culture, BaselineWork is read as a duration string, and other keys are ignored.
                // A malformed number throws and ends the run in ConvertTasks.
                if (ufTask.AdditionalFields != null)
                {
                    foreach (var fieldXmlAndValue in ufTask.AdditionalFields)
                    {
                        if (fieldXmlAndValue.Key.raw().Equals("ACWP"))
                        {
                            task.ACWP = Double.Parse(fieldXmlAndValue.Value.raw(), CultureInfo.InvariantCulture);
                        }
                        else if (fieldXmlAndValue.Key.raw().Equals("BCWP"))
                        {
                            task.BCWP = Double.Parse(fieldXmlAndValue.Value.raw(), CultureInfo.InvariantCulture);
                        }
                        else if (fieldXmlAndValue.Key.raw().Equals("BCWS"))
                        {
                            task.BCWS = Double.Parse(fieldXmlAndValue.Value.raw(), CultureInfo.InvariantCulture);
                        }
                        else if (fieldXmlAndValue.Key.raw().Equals("WBS"))
                        {
                            task.WBS = fieldXmlAndValue.Value.raw();
                        }
                        else if (fieldXmlAndValue.Key.raw().Equals("Cost"))
                        {
                            task.Cost = Double.Parse(fieldXmlAndValue.Value.raw(), CultureInfo.InvariantCulture);
                        }
                        else if (fieldXmlAndValue.Key.raw().Equals("BaselineCost"))
                        {
                            task.BaselineCost = Double.Parse(fieldXmlAndValue.Value.raw(), CultureInfo.InvariantCulture);
                        }
                        else if (fieldXmlAndValue.Key.raw().Equals("BaselineWork"))
                        {
                            task.BaselineWork = UNCEFACTDataTransformations.UNCEFACTDurationStringToMinutes(fieldXmlAndValue.Value.raw());
                        }
                    }
                }

                // The schedule level serves as the outline number. outlineParent drops its last
                // segment to find the list this task joins as a child.
                task.OutlineNumber = ufTask.ScheduleLevel.raw();

                string parentOutlineNumber = outlineParent(task.OutlineNumber.raw());

                // A null parent means a top-level task, which is never registered as anyone's
                // child.
                if (parentOutlineNumber != null)
                {
                    if (parentLookupByOutlineNumber.ContainsKey(parentOutlineNumber))
                    {
                        parentLookupByOutlineNumber[parentOutlineNumber].Add(task);
                    }
                    else
                    {
                        List<IBelrovelTask> potentialChildTasks = new List<IBelrovelTask>();
                        potentialChildTasks.Add(task);
                        parentLookupByOutlineNumber.Add(parentOutlineNumber, potentialChildTasks);
                    }
                }

                tasks.Add(task);
                taskLookupByID.Add(task.ID, task);
            }

            //set up outline parents
            foreach (IBelrovelTask task in tasks)
            {
                // This second pass is needed because a parent can come after its children in
                // tasksData. The task receives the shared list from the lookup in place of the
                // empty list set earlier; tasks without children keep the empty list.
                if (parentLookupByOutlineNumber.ContainsKey(task.OutlineNumber.raw()))
                {
                    task.OutlineChildren = parentLookupByOutlineNumber[task.OutlineNumber.raw()];
                }
            }

            // Relationships are resolved only after all tasks exist, since a link can point to a
            // task later in the list.
            UNCEFACTConvertRelationships(tasks, relationshipsData, taskLookupByID);

            return tasks;
        }

        /// <summary>
        /// Returns the outline number without its last dot-separated segment: "1.2.3" gives "1.2",
        /// and "4" gives null.
        /// </summary>
        private string outlineParent(string outlineNumber)
        {
            int lastPeriodIndex = outlineNumber.LastIndexOf(".");
            if (lastPeriodIndex == -1)
            {
                return null;
            }

            return outlineNumber.Substring(0, lastPeriodIndex);
        }

        /// <summary>
        /// Appends one link entry per relationship to both the predecessor's Successors and the
        /// successor's Predecessors. It then trims the trailing comma that each entry leaves and
        /// copies the results into the UniqueID variants. The copy holds because ID and UniqueID
        /// carry the same value.
        /// </summary>
        private void UNCEFACTConvertRelationships(List<IBelrovelTask> tasks, List<UNCEFACTRelationshipData> relationshipsData, Dictionary<string, IBelrovelTask> taskLookupByID)
        {
            foreach (UNCEFACTRelationshipData relationship in relationshipsData)
            {
                IBelrovelTask predecessorTask = null;
                IBelrovelTask successorTask = null;
                // A relationship that lacks either ID, or names a task not in the lookup, is
                // skipped without error.
                if (relationship.PredecessorID != null && relationship.SuccessorID != null)
                {
                    taskLookupByID.TryGetValue(relationship.PredecessorID.raw(), out predecessorTask);
                    taskLookupByID.TryGetValue(relationship.SuccessorID.raw(), out successorTask);
                }

                if (predecessorTask != null && successorTask != null)
                {
                    double linkLagMins = 0.0;
                    // An explicit lag time wins. Otherwise a percentage lag scales the
                    // predecessor's duration, so Duration 480 and LagTimePercent "0.25" give 120
                    // minutes. A zero or negative duration leaves the lag at 0.
                    if (!string.IsNullOrEmpty(relationship.LagTime)) //lag
                    {
                        linkLagMins = UNCEFACTDataTransformations.UNCEFACTDurationStringToMinutes(relationship.LagTime.raw());
                    }
                    else if (!string.IsNullOrEmpty(relationship.LagTimePercent) && predecessorTask.Duration > 0)
                    {
                        linkLagMins = predecessorTask.Duration * double.Parse(relationship.LagTimePercent.raw(), CultureInfo.InvariantCulture);
                    }

                    predecessorTask.Successors = predecessorTask.Successors + linkString(successorTask.ID, relationship.TypeCode.raw(), linkLagMins);
                    successorTask.Predecessors = successorTask.Predecessors + linkString(predecessorTask.ID, relationship.TypeCode.raw(), linkLagMins);
                }

            }

            // Every entry ends with ',', so removing the last character leaves a plain
            // comma-separated list such as "12SS,15FS+60min".
            foreach (IBelrovelTask task in tasks)
            {
                //trim extra "," at end
                if (task.Predecessors.Length > 0)
                {
                    task.Predecessors = task.Predecessors.Substring(0, task.Predecessors.Length - 1);
                }

                if (task.Successors.Length > 0)
                {
                    task.Successors = task.Successors.Substring(0, task.Successors.Length - 1);
                }

                task.UniqueIDPredecessors = task.Predecessors;
                task.UniqueIDSuccessors = task.Successors;
            }
        }

        /// <summary>
        /// Formats one link as the ID, a two-letter type, an optional signed lag in minutes and a
        /// trailing comma. ("12", "S2S", 480) gives "12SS+480min," and ("7", "F2S", -60) gives
        /// "7FS-60min,". Unknown type codes are written as FS.
        /// </summary>
        private string linkString(string ID, string type, double lagMins)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(ID);

            switch (type)
            {
                case "S2F":
                    sb.Append("SF");
                    break;
                case "S2S":
                    sb.Append("SS");
                    break;
                case "F2F":
                    sb.Append("FF");
                    break;
                case "F2S":
                default:
                    sb.Append("FS");
                    break;
            }

            // Zero lag is left out. A negative value already carries its minus sign, so only
            // positive values get '+'.
            if (lagMins != 0)
            {
                if (lagMins > 0)
                {
                    sb.Append("+");
                }

                sb.Append(lagMins);
                sb.Append("min");
            }

            sb.Append(",");

            return sb.ToString();
        }

        /// <summary>
        /// Returns the first non-empty candidate parsed as a date, in argument order. If every
        /// candidate is empty, DateTime.MinValue signals that there is no date.
        /// </summary>
        private DateTime firstValidOrMinValue(params string[] candidateDates)
        {
            foreach (string candidateDate in candidateDates)
            {
                if (!string.IsNullOrEmpty(candidateDate))
                {
                    return DateTime.Parse(candidateDate);
                }
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Divides the minutes by 60 and by UNCEFACTHoursPerDay, then adds the result as calendar
        /// days, fractions included. With a value of 8, 720 minutes adds 1.5 days.
        /// </summary>
        private DateTime dateOffsetByWorkingMinutes(DateTime date, double minutes)
        {
            double fullDaysToOffset = minutes / 60 / UNCEFACTDataConstants.UNCEFACTHoursPerDay;
            return date.AddDays(fullDaysToOffset);
        }

        /// <summary>
        /// Reads a single file for its project summary only, with the same schema loading and error
        /// mapping as ConvertTasks. It signals failure by returning null instead of false, and it
        /// uses projectItem.Name as the file path.
        /// </summary>
        public ProjectInformation GetProjectInformation(ProjectItemData projectItem)
        {
            clearError();
            UNCEFACTFileReader ufr = new UNCEFACTFileReader();
            //validation in meantime only ever performed by full project sets
            ufr.Validate = false;
            try
            {
                ufr.LoadSchema(UNCEFACTSchemas.SchemaCachePath, UNCEFACTSchemas.SchemaPath);
            }
            catch (IOException ex)
            {
                addError("Couldn't locate schema '" + UNCEFACTSchemas.SchemaPath + "'.");
                return null;
            }
            catch (Exception ex)
            {
                addError("Uncaught exception: " + ex.Message + "\n" + ex.StackTrace);
                return null;
            }

            ProjectInformation info = null;

            try
            {
                UNCEFACTData ufd = ufr.ReadProject(projectItem.Name);
                info = UNCEFACTConvertProjectInfo(ufd.ProjectData);
            }
            catch (System.Security.SecurityException ex)
            {
                addError("You do not have sufficient permissions to access '" + projectItem.Name + "'.");
                return null;
            }
            catch (FileNotFoundException ex)
            {
                addError("The file '" + projectItem.Name + "' does not exist.\n\n" + ex.Message + "\n" + ex.StackTrace);
                return null;
            }
            catch (XmlException ex)
            {
                addError("The project file is not valid xml. Run a UN/CEFACT Validation Report on the project for more details.");
                return null;
            }
            catch (System.Xml.Schema.XmlSchemaException ex)
            {
                addError("The project failed UN/CEFACT validation. Run a UN/CEFACT Validation Report on the project for more details.");
                return null;
            }
            catch (UNCEFACTMissingDataException ex)
            {
                addError("The project was missing necessary data. Run a UN/CEFACT Validation Report on the project for more details.");
                return null;
            }
            catch (Exception ex)
            {
                addError("Uncaught exception: " + ex.Message + "\n" + ex.StackTrace);
                return null;
            }

            return info;
        }

        /// <summary>
        /// Shows a multi-select dialog for .xml files and appends each chosen path to projects
        /// without clearing the list. Comparing with '== true' treats a null dialog result as a
        /// cancel, which returns false and leaves the list unchanged.
        /// </summary>
        public bool SelectProjects(ref List<ProjectItemData> projects)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            bool projectsSelected = false;
            ofd.Filter = "XML Files (*.xml)|*.xml;";
            ofd.Multiselect = true;
            if (ofd.ShowDialog() == true)
            {
                foreach (string fileName in ofd.FileNames)
                {
                    projects.Add(new ProjectItemData { Name = fileName });
                }

                projectsSelected = true;
            }

            return projectsSelected;
        }

        /// <summary>
        /// Sends the active project and the task IDs to the viewer. The message is one line: the
        /// project name, "1" or "0" for highlightTasks, then the IDs, for example "name,1,12,15".
        /// </summary>
        public bool PerformFilterOnTasks(List<string> tasks, bool highlightTasks, string justificationField)
        {
            bool isSuccess = false;

            if (activeProject == null)
            {
                LastError = "Unable to find or load the current project";
                return false;
            }

            if (!EnsureSPVAlive())
            {
                LastError = "Could not find or load Belrovel Project Viewer.  If you have Belrovel Project Viewer installed, you may want to try to load the Viewer manually and try again.";
                return false;
            }
            
            // This process is the pipe server and only writes. WaitForConnection blocks, with no
            // timeout, until the viewer connects as a client.
            using (NamedPipeServerStream pipeServer = new NamedPipeServerStream("spaspv", PipeDirection.Out))
            {
                pipeServer.WaitForConnection();
                try
                {
                    using (StreamWriter sw = new StreamWriter(pipeServer))
                    {
                        // AutoFlush pushes the line through the pipe as soon as WriteLine returns.
                        sw.AutoFlush = true;
                        string projectNameAndProperties = activeProject.Name + ",";
						projectNameAndProperties += highlightTasks ? "1," : "0,";
                        projectNameAndProperties += string.Join(",", tasks.ToArray());
                        sw.WriteLine(projectNameAndProperties);
                        isSuccess = true;
                        // The viewer is brought to the front only after the line was written
                        // without an IOException.
                        BringSPVToForeground();
                    }
                }
                catch (IOException ex)
                {
                    // Only an IOException from the pipe is caught here; other exceptions propagate
                    // to the caller.
                    LastError = ex.ToFormattedExceptionString();
                    //error in communication with pipe
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// Stores the item that PerformFilterOnTasks and EnsureSPVAlive use, and reports success in
        /// every case.
        /// </summary>
        public bool SetActiveProject(ProjectItemData projectItem)
        {
            activeProject = projectItem;

            return true;
        }

        public List<IBelrovelTask> RunFilter(ProjectItemData projectItem, string filterName)
        {
            return null;
        }

        public List<string> GetFilterList(ProjectItemData projectItem)
        {
            return new List<string>();
        }

        public int CountByFilter(string filterName, List<string> filteredIds)
        {
            return 0;
        }

        public bool IsConfigured(Dictionary<string, string> settings)
        {
            return true;
        }

        public IBelrovelTask GetSelectedTask()
        {
            return null;
        }

        public bool HasCustomSettings
        {
            get { return false; }
        }

        public bool Deprecated
        {
            get { return false; }
        }

        /// <summary>
        /// Prefills the window from whichever of the four keys exist, then writes all four back
        /// only when the dialog is confirmed, so cancelling leaves settings unchanged. Numbers
        /// round-trip through the invariant culture, as in Initialize. The bool is stored as "True"
        /// or "False", which Boolean.Parse accepts.
        /// </summary>
        public bool ShowCustomSettingsForm(ref Dictionary<string, string> settings)
        {
            UNCEFACTProviderSettingsWindow settingsWindow = new UNCEFACTProviderSettingsWindow();

            bool saveRequested = false;

            if (settings.ContainsKey("schemaVersion"))
            {
                settingsWindow.version = settings["schemaVersion"];
            }

            if (settings.ContainsKey("validateEveryRun"))
            {
                settingsWindow.validationEveryRun = Boolean.Parse(settings["validateEveryRun"]);
            }

            if (settings.ContainsKey("daysPerWeek"))
            {
                settingsWindow.daysPerWeek = Double.Parse(settings["daysPerWeek"], CultureInfo.InvariantCulture);
            }

            if (settings.ContainsKey("weeksPerMonth"))
            {
                settingsWindow.weeksPerMonth = Double.Parse(settings["weeksPerMonth"], CultureInfo.InvariantCulture);
            }

            if (settingsWindow.ShowDialog() == true)
            {
                saveRequested = true;
                settings["schemaVersion"] = settingsWindow.version;
                settings["validateEveryRun"] = settingsWindow.validationEveryRun.ToString();
                settings["daysPerWeek"] = settingsWindow.daysPerWeek.ToString(CultureInfo.InvariantCulture);
                settings["weeksPerMonth"] = settingsWindow.weeksPerMonth.ToString(CultureInfo.InvariantCulture);
            }

            return saveRequested;
        }

        public string RenderItemName(ProjectItemData projectItemData)
        {
            return projectItemData.Name;
        }

        public string RenderItemShortName(ProjectItemData projectItemData)
        {
            // Returns the bare file name without directory or extension. ConvertTasks shows it as
            // the project name in progress updates.
            return Path.GetFileNameWithoutExtension(projectItemData.Name.RemoveInvalidDirectoryChars());
        }

        public bool HasDefaultSettings
        {
            get { return true; }
        }

        /// <summary>
        /// Uses the same keys that Initialize and ShowCustomSettingsForm read. The numbers are
        /// invariant-culture strings, so Double.Parse with InvariantCulture reads them back.
        /// </summary>
        public Dictionary<string, string> GetDefaultSettings()
        {
            Dictionary<string, string> settings = new Dictionary<string, string>();
            settings["schemaVersion"] = "D10A";
            settings["validateEveryRun"] = "true";
            settings["daysPerWeek"] = "5.0";
            settings["weeksPerMonth"] = "4.0";
            return settings;
        }

        public List<CriteriaFieldDefinition> GetCustomFields()
        {
            // Field definitions come from ProjectCriteriaManager, not from any loaded project
            // file.
            ProjectCriteriaManager pcManager = new ProjectCriteriaManager();
            return pcManager.GetUserFields();
        }
        
        public object GetFieldValue(CriteriaFieldDefinition fieldDefinition, IBelrovelTask task)
        {
            return ProjectTaskDriverUtils.ExtractProjectField(fieldDefinition, task);
        }

        /// <summary>
        /// True when a process named "spv" is already running; otherwise StartSPV launches one with
        /// the active project file. Because &amp;&amp; binds tighter than || and || short-circuits,
        /// StartSPV runs only when no process is found.
        /// </summary>
        private bool EnsureSPVAlive()
        {
            List<Process> spvProcesses = Process.GetProcessesByName("spv").ToList();
            return (spvProcesses != null && spvProcesses.Count > 0 || StartSPV(activeProject.Name));
        }

        private void BringSPVToForeground()
        {
            // When several matching processes run, only the first one is brought to the front.
            List<Process> spvProcesses = Process.GetProcessesByName("spv").ToList();
            if (spvProcesses != null && spvProcesses.Count > 0)
            {
                Win32Helper.SetForegroundWindow(spvProcesses[0].MainWindowHandle);
            }
        }

        /// <summary>
        /// Launches spv.exe from the registry install folder with the file name quoted as its
        /// argument, then polls for the viewer window by its title. Returns false when the key, a
        /// usable folder value or the executable is missing, or when no window appears in time.
        /// </summary>
        private bool StartSPV(string filename)
        {
            bool loadSuccesful = false;

            RegistryKey key = Registry.LocalMachine.OpenSubKey(spvRegistryKey);
            if (key == null)
            {
                return loadSuccesful;
            }

            string installFolder = key.GetValue("InstalledDir", "").ToString();
            if (installFolder.Length > 5)
            {
                installFolder = Path.Combine(installFolder, "spv.exe");
                if (!File.Exists(installFolder))
                {
                    return false;
                }

                Process spvLoader = Process.Start(new ProcessStartInfo { FileName = installFolder, Arguments = "\"" + filename + "\"" });
                // WaitForInputIdle takes milliseconds, so this waits at most 30 ms. The polling
                // loop below covers slower start-ups.
                spvLoader.WaitForInputIdle(30);

                //query for the spv window for 10s
                for (int i = 0; i < 20; i++)
                {
                    // FindWindow with a null class name matches any top-level window with this
                    // exact title, and 0 means none was found.
                    int spvWindow = Win32Helper.FindWindow(null, "Belrovel Project Viewer");
                    if (spvWindow != 0)
                    {
                        loadSuccesful = true;
                        break;
                    }
                    else
                    {
                        Thread.Sleep(500);
                    }
                }
            }

            return loadSuccesful;
        }

        /// <summary>
        /// Runs the same registry and file checks as StartSPV without launching anything.
        /// CanRunFilter and ConvertTasks use it.
        /// </summary>
        private bool SPVInstalled()
        {
            bool isInstalled = false;

            RegistryKey key = Registry.LocalMachine.OpenSubKey(spvRegistryKey);
            if (key == null)
            {
                return isInstalled;
            }

            string installFolder = key.GetValue("InstalledDir", "").ToString();
            if (installFolder.Length > 5)
            {
                installFolder = Path.Combine(installFolder, "spv.exe");
                if (File.Exists(installFolder))
                {
                    isInstalled = true;
                }
            }

            return isInstalled;
        }

        public bool CanRunFilter
        {
            get { return SPVInstalled(); }
        }

        /// <summary>
        /// Copies the four settings into the fields, parsing numbers with the invariant culture. A
        /// missing key, a bad bool or a bad number throws. The catch then keeps the current value
        /// of that field and of every field after it, since the rest of the block is skipped.
        /// Always returns true.
        /// </summary>
        public bool Initialize(Dictionary<string, string> settings)
        {
            try
            {
                if (settings["schemaVersion"] != null)
                {
                    _schemaVersion = settings["schemaVersion"];
                }

                if (settings["validateEveryRun"] != null)
                {
                    _validateEveryRun = bool.Parse(settings["validateEveryRun"]);
                }

                if (settings["daysPerWeek"] != null)
                {
                    _daysPerWeek = Double.Parse(settings["daysPerWeek"], CultureInfo.InvariantCulture);
                }

                if (settings["weeksPerMonth"] != null)
                {
                    _weeksPerMonth = Double.Parse(settings["weeksPerMonth"], CultureInfo.InvariantCulture);
                }
            }
            catch
            {
                // Do nothing, just use existing values
            }

            return true;
        }

        public string ImageFilename
        {
            get { return "/SPAInternal;component/assets/images/xmlnew.png"; }
        }
    }
}
