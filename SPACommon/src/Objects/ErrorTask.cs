namespace SPACommon.Objects
{
    /// <summary>
    /// A task that could not be read; the extraction goes on without it.
    /// </summary>
    public class ErrorTask
    {
        public ErrorTask(string uniqueID, string project, string name)
        {
            UniqueID = uniqueID;
            Project = project;
            Name = name;
        }

        public string UniqueID { get; private set; }

        public string Project { get; private set; }

        public string Name { get; private set; }
    }
}
