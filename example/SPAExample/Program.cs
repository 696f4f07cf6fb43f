using System;
using System.Collections.Generic;
using System.Linq;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;

namespace SPAExample
{
    /// <summary>
    /// Does the host's part: picks a task provider, initializes it with the settings given, and
    /// prints the project information and the tasks that it reads from one project.
    /// Usage: SPAExample.exe &lt;provider name or Id&gt; &lt;file or project&gt; [key=value ...]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("Usage: SPAExample.exe <provider name or Id> <file or project> [key=value ...]");
                Console.Error.WriteLine("Providers: " + string.Join(", ", TaskProviderPluginManager.Instance.TaskProviders.Select(p => "\"" + p.ProviderName + "\" " + p.Id)));
                return 2;
            }

            ITaskProvider provider = TaskProviderPluginManager.Instance.GetTaskProviderByName(args[0]) ?? TaskProviderPluginManager.Instance.GetTaskProviderById(args[0]);
            if (provider == null)
            {
                Console.Error.WriteLine("No task provider named " + args[0]);
                return 2;
            }

            Dictionary<string, string> settings = provider.HasDefaultSettings ? provider.GetDefaultSettings() : new Dictionary<string, string>();
            foreach (string argument in args.Skip(2))
            {
                int equals = argument.IndexOf('=');
                settings[argument.Substring(0, equals)] = argument.Substring(equals + 1);
            }

            if (!provider.IsConfigured(settings) || !provider.Initialize(settings))
            {
                Console.Error.WriteLine(provider.ProviderName + " is not configured: " + provider.LastError);
                return 1;
            }

            var projectSet = new ProjectSetItem { Name = args[1], TaskProviderId = provider.Id };
            projectSet.ProjectFiles.Add(new ProjectFileSet { FileName = args[1] });

            var abstracter = new TaskAbstracter();
            abstracter.TaskExtractionEvent += (sender, e) => Console.Error.WriteLine("  " + e.StatusText);
            Dictionary<string, ProjectInformation> projectInformation = abstracter.GetProjectInformation(projectSet);
            var tasksByProject = new Dictionary<ExtractedTaskInformation, List<IBelrovelTask>>();
            if (projectInformation == null || !abstracter.ExtractTasks(tasksByProject, new Dictionary<string, ProjectInformation>(), new List<ProjectSetItem> { projectSet }))
            {
                Console.Error.WriteLine(string.Join(Environment.NewLine, abstracter.ErrorList));
                return 1;
            }

            ProjectInformation info = projectInformation.Values.First();
            Console.WriteLine("Provider:       " + provider.ProviderName);
            Console.WriteLine("Project:        " + info.ProjectName);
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
                Console.WriteLine(string.Format("{0,-8} {1,-30} {2,-16} {3,-16} {4}", "UID", "Name", "Start", "Finish", "Predecessors"));
                foreach (IBelrovelTask task in tasks)
                {
                    Console.WriteLine(string.Format("{0,-8} {1,-30} {2,-16} {3,-16} {4}", task.UniqueID, task.Name, Date(task.Start), Date(task.Finish), task.Predecessors));
                }
            }

            return 0;
        }

        private static string Date(DateTime date)
        {
            return date == DateTime.MinValue ? "NA" : date.ToString("yyyy-MM-dd HH:mm");
        }
    }
}
