/*
 * Drives a whole run from the command line. The first argument picks a task provider, by its name
 * or else by its Id; the second names the project; each later key=value pair goes either to the
 * provider's settings or to the start options listed in StartKeys. The provider is initialized and
 * checked, and a one-file ProjectSetItem is built and prefiltered. TaskAbstracter then reads the
 * project information and the tasks, finding the provider again through
 * TaskProviderPluginManager's shared instance. After these are printed, RunDCMA turns the same
 * start options into DCMASettings. Exit code 2 means bad usage or no such provider, 1 means a
 * failed step, and 0 means the assessment was calculated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;
using SPA.Tools.dcma;
using pculib;

namespace SPAExample
{
    /// <summary>
    /// Does the host's part: picks a task provider, initializes it with the settings given, prints
    /// the project information and the tasks that it reads from one project, then runs the DCMA
    /// 14-point assessment on the project and prints its figures.
    /// Usage: SPAExample.exe &lt;provider name or Id&gt; &lt;file or project&gt; [key=value ...]
    /// The DCMA settings come as loeField=&lt;field&gt; loeValue=&lt;value&gt;, loeFilter=&lt;filter&gt;,
    /// detailPeriod=none|sixMonths|&lt;date&gt;, ignoreConstraints=true, autoCPLI=true; a prefilter as
    /// spaFilter=&lt;saved SPA filter&gt; (from filterFile=&lt;file&gt;), projectFilter=&lt;filter&gt; or
    /// quickFilter=&lt;field&gt;|&lt;operator&gt;|&lt;value&gt;; a server project's unique ID as identifier=&lt;uid&gt;;
    /// every other pair is a setting of the provider.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: SPAExample.exe <provider name or Id> <file or project> [key=value ...]");
                // Creating the manager's instance here loads the assemblies of the program's
                // folder, so each provider found is listed as its quoted ProviderName followed by
                // its Id.
                Console.Error.WriteLine("Providers: " + string.Join(", ", TaskProviderPluginManager.Instance.TaskProviders.Select(p => "\"" + p.ProviderName + "\" " + p.Id)));
                return 2;
            }

            // Both lookups ignore case and take the first match in the manager's list. A name
            // match wins over an Id match, so an argument that is one provider's name and
            // another's Id picks the named one.
            ITaskProvider provider = TaskProviderPluginManager.Instance.GetTaskProviderByName(args[0]) ?? TaskProviderPluginManager.Instance.GetTaskProviderById(args[0]);
            if (provider == null)
            {
                Console.Error.WriteLine("No task provider named " + args[0]);
                return 2;
            }

            // The command-line pairs are written over the provider's defaults: a key given there
            // replaces the default value, and a new key is added.
            Dictionary<string, string> settings = provider.HasDefaultSettings ? provider.GetDefaultSettings() : new Dictionary<string, string>();
            var startSettings = new Dictionary<string, string>();
            foreach (string argument in args.Skip(2))
            {
                // Only the first '=' splits, so a value may itself hold '=':
                // quickFilter=Name|equals|a=b gives the key quickFilter and the value
                // Name|equals|a=b.
                int equals = argument.IndexOf('=');
                // Keys in StartKeys go to startSettings and never reach the provider. The array
                // match is case-sensitive, so LoeField would be handed to the provider as one of
                // its settings.
                string key = argument.Substring(0, equals);
                (StartKeys.Contains(key) ? startSettings : settings)[key] = argument.Substring(equals + 1);
            }

            // A provider without settings has nothing to initialize and may say so with false.
            bool initialized = provider.Initialize(settings);
            // IsConfigured must hold for every provider, whatever Initialize returned. Both calls
            // see the merged settings, and LastError is printed for either failure.
            if (!provider.IsConfigured(settings) || (!initialized && (provider.HasCustomSettings || provider.HasDefaultSettings)))
            {
                Console.Error.WriteLine(provider.ProviderName + " is not configured: " + provider.LastError);
                return 1;
            }

            // The set's Name and its one file's FileName are both the second argument.
            // TaskAbstracter looks the provider up again by TaskProviderId, so this Id ties the
            // set to the provider chosen above.
            var projectSet = new ProjectSetItem { Name = args[1], TaskProviderId = provider.Id };
            string identifier;
            // When no identifier is given, TryGetValue leaves identifier null.
            startSettings.TryGetValue("identifier", out identifier);
            // Prefiltered fills the prefilter fields of this ProjectFileSet and returns the same
            // object. It may also set FilterItemManager's static FilterFile.
            projectSet.ProjectFiles.Add(Prefiltered(new ProjectFileSet { FileName = args[1], Identifier = identifier }, startSettings));

            var abstracter = new TaskAbstracter();
            // Progress goes to standard error and the report to standard output, so the two can be
            // redirected apart.
            abstracter.TaskExtractionEvent += (sender, e) => Console.Error.WriteLine("  " + e.StatusText);
            // GetProjectInformation and ExtractTasks each call the provider on their own. The
            // information printed below comes from this first call; the dictionary handed to
            // ExtractTasks is not read afterwards.
            Dictionary<string, ProjectInformation> projectInformation = abstracter.GetProjectInformation(projectSet);
            var tasksByProject = new Dictionary<ExtractedTaskInformation, List<IBelrovelTask>>();
            // The || short-circuits, so no extraction runs when the information could not be read.
            // ErrorList holds the messages of whichever step failed, and they are printed one per
            // line.
            if (projectInformation == null || !abstracter.ExtractTasks(tasksByProject, new Dictionary<string, ProjectInformation>(), new List<ProjectSetItem> { projectSet }))
            {
                Console.Error.WriteLine(string.Join(Environment.NewLine, abstracter.ErrorList));
                return 1;
            }

            // A non-null result has one entry per project file, and the set has exactly one, so
            // First always finds it.
            ProjectInformation info = projectInformation.Values.First();
            Console.WriteLine("Provider:       " + provider.ProviderName);
            Console.WriteLine("Project:        " + info.ProjectName);
            // Date prints NA for DateTime.MinValue, which this program treats as no date.
            Console.WriteLine("Start:          " + Date(info.StartDate));
            Console.WriteLine("Finish:         " + Date(info.FinishDate));
            Console.WriteLine("Status date:    " + Date(info.StatusDate));
            Console.WriteLine("Baseline:       " + Date(info.BaselineStartDate) + " - " + Date(info.BaselineFinishDate));
            Console.WriteLine("Hours per day:  " + info.DayDuration);
            Console.WriteLine("Last modified:  " + Date(info.LastModificationDate));

            foreach (List<IBelrovelTask> tasks in tasksByProject.Values)
            {
                Console.WriteLine();
                Console.WriteLine("Tasks: " + tasks.Count);
                // The columns are left-aligned in 8, 30, 16 and 16 characters. A longer value is
                // not cut, so a 35-character name pushes the later columns 5 places right.
                Console.WriteLine(string.Format("{0,-8} {1,-30} {2,-16} {3,-16} {4}", "UID", "Name", "Start", "Finish", "Predecessors"));
                foreach (IBelrovelTask task in tasks)
                {
                    Console.WriteLine(string.Format("{0,-8} {1,-30} {2,-16} {3,-16} {4}", task.UniqueID, task.Name, Date(task.Start), Date(task.Finish), task.Predecessors));
                }
            }

            // RunDCMA uses the same startSettings, which is why the loe*, detailPeriod and flag
            // keys were kept away from the provider.
            return RunDCMA(provider, projectSet, startSettings);
        }

        /// <summary>
        /// These are the options the program reads itself, matched case-sensitively. filterFile,
        /// identifier and the three filter keys shape the project file; the rest go to RunDCMA.
        /// </summary>
        private static readonly string[] StartKeys = { "loeField", "loeValue", "loeFilter", "detailPeriod", "ignoreConstraints", "autoCPLI", "spaFilter", "projectFilter", "quickFilter", "filterFile", "identifier" };

        /// <summary>
        /// Only one kind of prefilter is set: spaFilter wins over projectFilter, and either of them
        /// wins over quickFilter. With none of them, projectFile comes back unchanged.
        /// </summary>
        private static ProjectFileSet Prefiltered(ProjectFileSet projectFile, Dictionary<string, string> options)
        {
            string value;
            if (options.TryGetValue("filterFile", out value))
            {
                // FilterFile is static, so it holds for every later use of FilterItemManager in
                // the process, not only for this file.
                SPAInternal.Objects.FilterItemManager.FilterFile = value;
            }

            // Because of short-circuiting, value holds spaFilter's name whenever that key is
            // present, and UseSPAFilter records which key supplied it. For example,
            // projectFilter=Critical gives UsingPrefilter true, UseSPAFilter false and
            // CustomFilterName Critical.
            if (options.TryGetValue("spaFilter", out value) || options.TryGetValue("projectFilter", out value))
            {
                projectFile.UsingPrefilter = true;
                projectFile.UseSPAFilter = options.ContainsKey("spaFilter");
                projectFile.CustomFilterName = value;
            }
            else if (options.TryGetValue("quickFilter", out value))
            {
                // For example, quickFilter=Duration|is greater than|5 gives QuickFilterName
                // Duration, OperatorType "is greater than" and QuickFilterValue 5. Parts after the
                // third are ignored.
                string[] parts = value.Split('|');
                projectFile.UsingPrefilter = projectFile.UseQuickFilter = true;
                projectFile.QuickFilterName = parts[0];
                projectFile.OperatorType = parts[1];
                projectFile.QuickFilterValue = parts[2];
            }

            return projectFile;
        }

        /// <summary>
        /// Runs DCMAToolNew over the same project set and returns 0 only when Calculate succeeds.
        /// It returns 1 before calculating when the LOE field is unknown or the provider cannot run
        /// the LOE filter. loeField wins over loeFilter.
        /// </summary>
        private static int RunDCMA(ITaskProvider provider, ProjectSetItem projectSet, Dictionary<string, string> options)
        {
            // The other fields keep their defaults: LOEMappingRelationship is None, the enum's
            // first value, and both flags are false.
            var settings = new DCMASettings { ProjectItem = projectSet, PlanningPeriod = DetailPlanningPeriod.NoPlanningPeriod };
            string value;
            if (options.TryGetValue("loeField", out value))
            {
                settings.LOEMappingRelationship = MappingRelationship.TaskField;
                // A custom field of the provider is matched first, by exact case-sensitive name.
                // Failing that, the text must parse as a CriteriaFieldType name, and a standard
                // text field definition is built for it.
                settings.LOEFieldDefinition = provider.GetCustomFields().FirstOrDefault(f => f.Name == value);
                if (settings.LOEFieldDefinition == null)
                {
                    CriteriaFieldType fieldType;
                    if (!Enum.TryParse(value, out fieldType))
                    {
                        Console.Error.WriteLine("No task field named " + value);
                        return 1;
                    }

                    settings.LOEFieldDefinition = new CriteriaFieldDefinition(fieldType, CriteriaInputType.Text, CriteriaFieldDesignation.StandardField, value);
                }
                // loeValue is optional. When it is missing, TryGetValue overwrites value with
                // null, so LOEFieldValue becomes null rather than the field name.
                options.TryGetValue("loeValue", out value);
                settings.LOEFieldValue = value;
            }
            else if (options.TryGetValue("loeFilter", out value))
            {
                // A filter can only pick LOE tasks when the provider reports CanRunFilter;
                // otherwise the run stops before Calculate.
                if (!provider.CanRunFilter)
                {
                    Console.Error.WriteLine(provider.ProviderName + " runs no filters");
                    return 1;
                }

                settings.LOEMappingRelationship = MappingRelationship.TaskFilter;
                settings.LOEFilterName = value;
            }

            // No detailPeriod, or detailPeriod=none, keeps NoPlanningPeriod. sixMonths leaves
            // DetailPeriodEndDate at MinValue, because its end follows from the status date. Any
            // other text goes to DateTime.Parse under the current culture and selects
            // SpecifiedDate.
            if (options.TryGetValue("detailPeriod", out value) && value != "none")
            {
                settings.PlanningPeriod = value == "sixMonths" ? DetailPlanningPeriod.SixMonthsFromStatus : DetailPlanningPeriod.SpecifiedDate;
                settings.DetailPeriodEndDate = value == "sixMonths" ? DateTime.MinValue : DateTime.Parse(value);
            }

            // Each flag is true only when its key is present and bool.Parse reads the value as
            // true, in any letter case. The && keeps bool.Parse away from the null that a missing
            // key leaves.
            settings.IgnoreConstraints = options.TryGetValue("ignoreConstraints", out value) && bool.Parse(value);
            settings.AutoCalculateCPLI = options.TryGetValue("autoCPLI", out value) && bool.Parse(value);

            // The worker is only handed to Calculate and is not started here. Its ProgressChanged
            // handler prints each report as the percentage followed by UserState, which
            // BackgroundWorkerEx sets to the status text.
            var worker = new BackgroundWorkerEx();
            worker.ProgressChanged += (sender, e) => Console.Error.WriteLine("  " + e.ProgressPercentage + "% " + e.UserState);
            var tool = new DCMAToolNew();
            bool calculated = tool.Calculate(settings, worker);

            Console.WriteLine();
            // The heading always prints, with "not calculated" after a failure. Figures print only
            // after success, while Messages and LastError print in either case.
            Console.WriteLine("DCMA 14-point assessment" + (calculated ? "" : " not calculated"));
            if (calculated)
            {
                PrintFigures(tool);
            }

            foreach (string message in tool.Messages)
            {
                Console.WriteLine("Message: " + message);
            }

            if (!string.IsNullOrEmpty(tool.LastError))
            {
                Console.WriteLine("Error: " + tool.LastError);
            }

            return calculated ? 0 : 1;
        }

        /// <summary>
        /// Prints one line per check, each with its count and, through Score, its percentage. The
        /// link line breaks the total down by FS, SS, FF and SF, and the constraint line by the
        /// four hard types.
        /// </summary>
        private static void PrintFigures(DCMAToolNew tool)
        {
            Console.WriteLine("Total tasks:             " + tool.TotalTaskCount + " (complete " + tool.CompleteTaskCount + ", incomplete " + tool.IncompleteTaskCount + ")");
            Console.WriteLine(" 1 Missing logic:        " + tool.MissingLogicCount + Score(tool.MissingLogicScore));
            Console.WriteLine(" 2 Leads:                " + tool.HaveLeadCount + " tasks, " + tool.TotalLeadCount + " leads" + Score(tool.HaveLeadScore));
            Console.WriteLine(" 3 Lags:                 " + tool.HaveLagCount + " tasks, " + tool.TotalLagCount + " lags" + Score(tool.HaveLagScore));
            Console.WriteLine(" 4 Relationship types:   " + tool.TotalLinks + " links: FS " + tool.GetLinkCountByType("FS") + Score(tool.FSScore) + ", SS " + tool.GetLinkCountByType("SS") + Score(tool.SSScore)
                + ", FF " + tool.GetLinkCountByType("FF") + Score(tool.FFScore) + ", SF " + tool.GetLinkCountByType("SF") + Score(tool.SFScore) + "; FF+SS" + Score(tool.FFSSScore) + "; tasks with other than FS " + tool.RelTypeTaskCount);
            Console.WriteLine(" 5 Hard constraints:     " + tool.HardConstraintCount + Score(tool.HardConstraintScore) + ": MSO " + tool.GetConstraintCountByType(ConstraintType.MustStartOn) + ", MFO " + tool.GetConstraintCountByType(ConstraintType.MustFinishOn)
                + ", SNLT " + tool.GetConstraintCountByType(ConstraintType.StartNoLaterThan) + ", FNLT " + tool.GetConstraintCountByType(ConstraintType.FinishNoLaterThan));
            Console.WriteLine(" 6 High float:           " + tool.HighFloatCount + Score(tool.HighFloatScore));
            Console.WriteLine(" 7 Negative float:       " + tool.NegativeFloatCount + Score(tool.NegativeFloatScore));
            Console.WriteLine(" 8 High duration:        " + tool.HighDurationCount + Score(tool.HighDurationScore));
            Console.WriteLine(" 9 Invalid actual dates: " + tool.InvalidActualDatesCount + Score(tool.InvalidActualDatesScore) + ", invalid forecast dates: " + tool.InvalidForecastDatesCount + Score(tool.InvalidForecastDatesScore));
            Console.WriteLine("10 No resources:         " + tool.NoAssignedResourcesCount + Score(tool.NoAssignedResourcesScore));
            Console.WriteLine("11 Missed tasks:         " + tool.MissedTasksCount + " of " + tool.BaselinedAsCompleteCount + " baselined as complete" + Score(tool.MissedTasksScore));
            // When CPLIErrorText is not null, it replaces the whole figure. ?? binds looser than
            // +, so its right side is the full concatenated text.
            Console.WriteLine("13 CPLI:                 " + (tool.CPLIErrorText ?? tool.CPLIScore + " (length " + tool.CPLILengthInDays + " days, float " + tool.CPLIFloatInDays + " days)"));
            // When LatestFinishTask is null, only the date is printed.
            Console.WriteLine("   Latest finish:        " + Date(tool.LatestFinish) + (tool.LatestFinishTask == null ? "" : " (" + tool.LatestFinishTask.Name + ")"));
            Console.WriteLine("14 BEI:                  traditional " + tool.TraditionalBEIScore + " (" + tool.TraditionalBEICount + " tasks), revised " + tool.RevisedBEIScore + " (" + tool.RevisedBEICount + " tasks, " + tool.BEIBaselineCount + " baselined)");
            Console.WriteLine("   Missing baseline:     " + tool.MissingBaselineCount);
        }

        /// <summary>
        /// Uses at most one decimal and drops a trailing zero, with the current culture's
        /// separator: 12.34 gives " (12.3%)", 50 gives " (50%)" and 0.04 gives " (0%)".
        /// </summary>
        private static string Score(float score)
        {
            return " (" + score.ToString("0.#") + "%)";
        }

        /// <summary>
        /// DateTime.MinValue prints as NA; any other date prints as year-month-day with 24-hour
        /// time to the minute.
        /// </summary>
        private static string Date(DateTime date)
        {
            return date == DateTime.MinValue ? "NA" : date.ToString("yyyy-MM-dd HH:mm");
        }
    }
}
