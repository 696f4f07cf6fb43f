using System;
using SPACommon;
using SPACommon.Objects;

namespace SPA.Tools.dcma
{
    /// <summary>
    /// How level-of-effort tasks are picked: not at all, by the tasks a filter of the provider
    /// shows, or by a task field holding a value.
    /// </summary>
    public enum MappingRelationship
    {
        None,
        TaskFilter,
        TaskField
    }

    /// <summary>
    /// The end of the detail planning period: none (every task lies inside it), six months after
    /// the status date, or the date given in DetailPeriodEndDate.
    /// </summary>
    public enum DetailPlanningPeriod
    {
        NoPlanningPeriod,
        SixMonthsFromStatus,
        SpecifiedDate
    }

    /// <summary>
    /// What the host asks the user before the DCMA assessment runs.
    /// </summary>
    public class DCMASettings
    {
        public ProjectSetItem ProjectItem { get; set; }

        public MappingRelationship LOEMappingRelationship { get; set; }

        public string LOEFilterName { get; set; }

        public CriteriaFieldDefinition LOEFieldDefinition { get; set; }

        public string LOEFieldValue { get; set; }

        public DetailPlanningPeriod PlanningPeriod { get; set; }

        public DateTime DetailPeriodEndDate { get; set; }

        /// <summary>
        /// Leaves start- and finish-no-later-than constraints out of the hard constraints.
        /// </summary>
        public bool IgnoreConstraints { get; set; }

        public bool AutoCalculateCPLI { get; set; }
    }
}
