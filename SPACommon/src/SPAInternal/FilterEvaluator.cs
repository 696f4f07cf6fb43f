/*
 * Tests one task against a FilterItem read by FilterItemManager. Each criterion names a task
 * property by its CriteriaFieldType name, reads it through reflection and compares it with the
 * criterion's text Value. The type of the property value picks how Value is parsed, so a Value
 * that does not parse as that type throws.
 */
using System;
using System.Globalization;
using System.Linq;
using SPACommon;
using SPAInternal.Objects;

namespace SPAInternal
{
    /// <summary>
    /// Tests tasks against a saved SPA filter. Numbers, dates and yes/no values compare by value,
    /// everything else as text without regard to case.
    /// </summary>
    public class FilterEvaluator
    {
        private readonly FilterItem filter;

        public FilterEvaluator(FilterItem filter)
        {
            this.filter = filter;
        }

        public bool Evaluate(IBelrovelTask task)
        {
            // With no criteria, All gives true and Any gives false.
            if (filter.MatchAll)
            {
                return filter.Criteria.All(criterion => Matches(task, criterion));
            }

            return filter.Criteria.Any(criterion => Matches(task, criterion));
        }

        private static bool Matches(IBelrovelTask task, FilterCriterion criterion)
        {
            var property = typeof(IBelrovelTask).GetProperty(criterion.FieldType.ToString());
            // A field type that names no property of IBelrovelTask never matches.
            if (property == null)
            {
                return false;
            }

            object value = property.GetValue(task, null);
            int comparison;
            if (value is double)
            {
                comparison = ((double)value).CompareTo(double.Parse(criterion.Value, CultureInfo.InvariantCulture));
            }
            else if (value is int)
            {
                comparison = ((int)value).CompareTo(int.Parse(criterion.Value, CultureInfo.InvariantCulture));
            }
            else if (value is DateTime)
            {
                comparison = ((DateTime)value).CompareTo(DateTime.Parse(criterion.Value, CultureInfo.InvariantCulture));
            }
            else if (value is bool)
            {
                // false sorts below true, so GreaterThan with Value "false" matches only true.
                comparison = ((bool)value).CompareTo(bool.Parse(criterion.Value));
            }
            else
            {
                comparison = string.Compare(Convert.ToString(value), criterion.Value, StringComparison.OrdinalIgnoreCase);
            }

            // comparison sets the task's value against Value: for a task value of 480 and Value
            // "240" it is positive, so GreaterThan holds. Every evaluator other than GreaterThan
            // and LessThan tests equality.
            switch (criterion.Evaluator)
            {
                case DurationEvalutator.GreaterThan:
                    return comparison > 0;
                case DurationEvalutator.LessThan:
                    return comparison < 0;
                default:
                    return comparison == 0;
            }
        }
    }
}
