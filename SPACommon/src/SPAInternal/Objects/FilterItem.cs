using System.Collections.Generic;
using SPACommon;

namespace SPAInternal.Objects
{
    /// <summary>
    /// One test of a saved filter: the task field, how it is compared, and the value it is
    /// compared with.
    /// </summary>
    public class FilterCriterion
    {
        public CriteriaFieldType FieldType { get; set; }

        public DurationEvalutator Evaluator { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// A saved SPA filter. A task passes when all of its criteria hold, or with MatchAll off, when
    /// any one does.
    /// </summary>
    public class FilterItem
    {
        public FilterItem()
        {
            Criteria = new List<FilterCriterion>();
            MatchAll = true;
        }

        public string Name { get; set; }

        public bool MatchAll { get; set; }

        public List<FilterCriterion> Criteria { get; set; }
    }
}
