namespace SPACommon.Objects
{
    /// <summary>
    /// Names the project that a list of extracted tasks came from, and the provider that read it.
    /// </summary>
    public class ExtractedTaskInformation
    {
        public string FileName { get; set; }

        public string Identifier { get; set; }

        public string TaskProviderId { get; set; }

        /// <summary>
        /// Whether the provider can show these tasks highlighted in its application.
        /// </summary>
        public bool CanHighlight { get; set; }

        public ProjectInformation ProjectInformation { get; set; }

        public static ExtractedTaskInformation FromProject(ProjectFileSet project, string taskProviderId, bool canHighlight)
        {
            return new ExtractedTaskInformation { FileName = project.FileName, Identifier = project.Identifier, TaskProviderId = taskProviderId, CanHighlight = canHighlight };
        }
    }
}
