using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SPACommon;

namespace SPAInternal
{
    /// <summary>
    /// Finds the task providers: every type that implements ITaskProvider, public or not, in the
    /// assemblies of the program's folder. Each is created once, on first use, and handed out by
    /// Id or by ProviderName.
    /// </summary>
    public class TaskProviderPluginManager
    {
        private static TaskProviderPluginManager instance;
        private static readonly object sync = new object();

        private readonly List<ITaskProvider> taskProviders = new List<ITaskProvider>();

        private TaskProviderPluginManager(string folder)
        {
            foreach (string file in Directory.GetFiles(folder, "*.dll").Concat(Directory.GetFiles(folder, "*.exe")))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(file).GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                catch (Exception ex)
                {
                    // Not a .NET assembly, or one that cannot be loaded here.
                    continue;
                }

                foreach (Type type in types)
                {
                    try
                    {
                        if (typeof(ITaskProvider).IsAssignableFrom(type) && type.IsClass && !type.IsAbstract)
                        {
                            taskProviders.Add((ITaskProvider)Activator.CreateInstance(type, true));
                        }
                    }
                    catch (TypeLoadException ex)
                    {
                        // A type that needs an assembly this machine lacks, such as a window.
                        continue;
                    }
                    catch (Exception ex)
                    {
                        Globals.Log.WriteLogLine(LogType.Error, "Could not create task provider " + type.FullName + ": " + ex.ToFormattedExceptionString());
                    }
                }
            }
        }

        public static TaskProviderPluginManager Instance
        {
            get
            {
                lock (sync)
                {
                    if (instance == null)
                    {
                        instance = new TaskProviderPluginManager(AppDomain.CurrentDomain.BaseDirectory);
                    }

                    return instance;
                }
            }
        }

        public List<ITaskProvider> TaskProviders
        {
            get { return taskProviders; }
        }

        public ITaskProvider GetTaskProviderById(string id)
        {
            return taskProviders.FirstOrDefault(p => string.Equals(p.Id, id, StringComparison.OrdinalIgnoreCase));
        }

        public ITaskProvider GetTaskProviderByName(string providerName)
        {
            return taskProviders.FirstOrDefault(p => string.Equals(p.ProviderName, providerName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
