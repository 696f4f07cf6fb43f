using System;
using System.Collections.Generic;
using System.Linq;

namespace pelnotec
{
    /// <summary>
    /// Reads project files of one format into the pelnotec model. Connectors live in other
    /// assemblies and register themselves with the ConnectorRegistry.
    /// </summary>
    public abstract class ConnectorType
    {
        public abstract bool CanRead(string aFileName);

        /// <summary>
        /// Reads the file, and the filters of the global file when one is given. The unique IDs of
        /// tasks that stand for tasks of other projects are added to aExternalTaskUIDs when it is
        /// not null.
        /// </summary>
        public abstract Project Read(string aFileName, string aGlobalFileName, List<string> aExternalTaskUIDs, TypeMap aTypeMap);
    }

    /// <summary>
    /// Maps a connector's own types onto pelnotec types; handed back to the connector on every
    /// read.
    /// </summary>
    public abstract class TypeMap
    {
    }

    public static class ConnectorRegistry
    {
        private static readonly List<KeyValuePair<ConnectorType, TypeMap>> connectors = new List<KeyValuePair<ConnectorType, TypeMap>>();

        /// <summary>
        /// The types of the registered connectors.
        /// </summary>
        public static List<Type> ConnectorTypes
        {
            get { return connectors.Select(c => c.Key.GetType()).ToList(); }
        }

        public static void Register(ConnectorType aConnectorType, TypeMap aTypeMap)
        {
            connectors.Add(new KeyValuePair<ConnectorType, TypeMap>(aConnectorType, aTypeMap));
        }

        public static void UnRegister(ConnectorType aConnectorType, TypeMap aTypeMap)
        {
            connectors.RemoveAll(c => c.Key == aConnectorType && c.Value == aTypeMap);
        }

        internal static KeyValuePair<ConnectorType, TypeMap> Find(string aFileName)
        {
            return connectors.FirstOrDefault(c => c.Key.CanRead(aFileName));
        }
    }

    /// <summary>
    /// Reads a project file through the first registered connector that can read it.
    /// </summary>
    public class Reader
    {
        public Project Read(string aFileName, string aGlobalFileName, List<string> aExternalTaskUIDs)
        {
            KeyValuePair<ConnectorType, TypeMap> connector = ConnectorRegistry.Find(aFileName);
            if (connector.Key == null)
            {
                throw new PELNOTECException("No connector can read the file '" + aFileName + "'.", false);
            }

            return connector.Key.Read(aFileName, aGlobalFileName, aExternalTaskUIDs, connector.Value);
        }

        public Project Read(string aFileName, List<string> aExternalTaskUIDs)
        {
            return Read(aFileName, null, aExternalTaskUIDs);
        }
    }

    /// <summary>
    /// Finds the tasks of a project being read by their unique ID.
    /// </summary>
    public class TaskFinder
    {
        private readonly Dictionary<int, Task> tasks = new Dictionary<int, Task>();

        public void Add(Task aTask)
        {
            tasks[aTask.UniqueID.Value] = aTask;
        }

        public Task Find(TaskUniqueID aTaskUniqueID)
        {
            Task task;
            return tasks.TryGetValue(aTaskUniqueID.Value, out task) ? task : null;
        }
    }

    /// <summary>
    /// The finders a connector fills while it reads a project.
    /// </summary>
    public class FinderBag
    {
        public FinderBag()
        {
            TaskFinder = new TaskFinder();
        }

        public TaskFinder TaskFinder { get; private set; }
    }

    /// <summary>
    /// Added to the unique IDs of a project's tasks so that the IDs of several merged files do
    /// not clash.
    /// </summary>
    public class UniqueIDOffset
    {
        public UniqueIDOffset(int aValue)
        {
            this.Value = aValue;
        }

        public int Value { get; private set; }
    }
}
