using System;
using System.Collections.Generic;

namespace SPACommon.Objects
{
    /// <summary>
    /// Project-level values read by a provider. Dates of DateTime.MinValue stand for no date;
    /// durations are in minutes and DayDuration in hours.
    /// </summary>
    public class ProjectInformation
    {
        public ProjectInformation()
        {
            ResourceList = new List<IResource>();
        }

        /// <summary>
        /// The resources of the project.
        /// </summary>
        public List<IResource> ResourceList { get; private set; }

        public ITaskProvider TaskProvider { get; set; }

        public string ProjectName { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime FinishDate { get; set; }

        public DateTime StatusDate { get; set; }

        public DateTime BaselineStartDate { get; set; }

        public DateTime BaselineFinishDate { get; set; }

        public DateTime LastModificationDate { get; set; }

        public double Duration { get; set; }

        public double BaselineDuration { get; set; }

        public double DayDuration { get; set; }

        public bool NewTasksCreatedAsManual { get; set; }
    }
}
