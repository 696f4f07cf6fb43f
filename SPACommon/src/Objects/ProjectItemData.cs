namespace SPACommon.Objects
{
    /// <summary>
    /// One project as a provider names it: a file name, or a server project's name with its
    /// identifier in ProjectData.
    /// </summary>
    public class ProjectItemData
    {
        public string Name { get; set; }

        public string ProjectData { get; set; }
    }
}
