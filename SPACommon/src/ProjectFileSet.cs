namespace SPACommon
{
    /// <summary>
    /// One project of a project set, with the prefilter chosen for it: a saved SPA filter, a
    /// filter of the source application by name (CustomFilterName), or a quick filter of one field
    /// test (QuickFilterName, OperatorType, QuickFilterValue).
    /// </summary>
    public class ProjectFileSet
    {
        public string FileName { get; set; }

        public string Identifier { get; set; }

        public bool UsingPrefilter { get; set; }

        public bool UseSPAFilter { get; set; }

        public bool UseQuickFilter { get; set; }

        public string CustomFilterName { get; set; }

        public string QuickFilterName { get; set; }

        public string OperatorType { get; set; }

        public string QuickFilterValue { get; set; }

        public Objects.ProjectItemData CreateProjectItemData()
        {
            return new Objects.ProjectItemData { Name = FileName, ProjectData = Identifier };
        }
    }
}
