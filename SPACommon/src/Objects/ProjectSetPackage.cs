using System.Collections.Generic;

namespace SPACommon.Objects
{
    /// <summary>
    /// The projects handed to a provider's ConvertTasks in one run. CurrentProjectPlaceHolder
    /// stands for "the project now open in the source application" in place of a named file.
    /// </summary>
    public class ProjectSetPackage
    {
        public ProjectSetPackage()
        {
            ProjectItems = new List<ProjectFileSet>();
        }

        public string ProjectSetName { get; set; }

        public bool CurrentProjectPlaceHolder { get; set; }

        public List<ProjectFileSet> ProjectItems { get; set; }
    }
}
