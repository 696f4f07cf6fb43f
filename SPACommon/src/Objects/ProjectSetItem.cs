using System.Collections.Generic;

namespace SPACommon.Objects
{
    /// <summary>
    /// A saved project set: the provider that reads it and its projects.
    /// </summary>
    public class ProjectSetItem
    {
        public ProjectSetItem()
        {
            ProjectFiles = new List<ProjectFileSet>();
        }

        public string Name { get; set; }

        public string TaskProviderId { get; set; }

        public bool CurrentProjectPlaceHolder { get; set; }

        public List<ProjectFileSet> ProjectFiles { get; set; }
    }
}
