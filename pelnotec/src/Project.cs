using System;

namespace pelnotec
{
    /// <summary>
    /// A project file read through a connector.
    /// </summary>
    public class Project
    {
        public Project()
        {
            Header = new Header();
            Tasks = new Set<Task>();
            Resources = new Set<Resource>();
            Assignments = new Set<Assignment>();
            Filters = new Set<FilterItem>();
        }

        public Header Header { get; set; }

        public Set<Task> Tasks { get; set; }

        public Set<Resource> Resources { get; set; }

        public Set<Assignment> Assignments { get; set; }

        public Set<FilterItem> Filters { get; set; }
    }

    /// <summary>
    /// The file that a project was read from: its display name and its full path.
    /// </summary>
    public class HeaderFileName
    {
        public HeaderFileName(string aFullFileName)
        {
            this.FullFileName = aFullFileName;
            this.Name = new ProjectFileName(System.IO.Path.GetFileName(aFullFileName));
        }

        public ProjectFileName Name { get; private set; }

        public string FullFileName { get; private set; }
    }

    /// <summary>
    /// The project-level values; any of them may be missing (null).
    /// </summary>
    public class Header
    {
        public HeaderFileName FileName { get; set; }
        public ProjectHoursPerDay HoursPerDay { get; set; }
        public ProjectStatusDate StatusDate { get; set; }
        public ProjectStartDate StartDate { get; set; }
        public ProjectFinishDate FinishDate { get; set; }
        public ProjectDuration Duration { get; set; }
        public ProjectBaselineStartDate BaselineStartDate { get; set; }
        public ProjectBaselineFinishDate BaselineFinishDate { get; set; }
        public ProjectBaselineDuration BaselineDuration { get; set; }
        public ProjectLastModificationDate LastModificationDate { get; set; }
    }

    /// <summary>
    /// A resource of a task: who or what does the work, and what the assignment costs.
    /// </summary>
    public class Assignment
    {
        public Field<Task> Task { get; set; }

        public Field<Resource> Resource { get; set; }

        public Field<WorkContourKind> WorkContour { get; set; }
    }

    /// <summary>
    /// A saved filter of the scheduling application: it shows the tasks that meet all of its
    /// criteria.
    /// </summary>
    public class FilterItem
    {
        public FilterItem()
        {
            Criteria = new Set<FilterCriterion>();
        }

        public string FilterName { get; set; }

        public bool IsTaskFilter { get; set; }

        public Set<FilterCriterion> Criteria { get; set; }
    }

    /// <summary>
    /// One test of a filter: a task field (by name, e.g. "Text1"), an operator and a value.
    /// </summary>
    public class FilterCriterion
    {
        public string FieldName { get; set; }

        public string Operator { get; set; }

        public string Value { get; set; }
    }

    public class PELNOTECException : Exception
    {
        public PELNOTECException(string aMessage, bool aIsWarning) : base(aMessage)
        {
            this.IsWarning = aIsWarning;
        }

        /// <summary>
        /// A warning stops only the reading of the task it concerns.
        /// </summary>
        public bool IsWarning { get; private set; }
    }
}
