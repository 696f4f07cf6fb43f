using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using pelnotec;

namespace mpxj
{
    /// <summary>
    /// Applies a saved filter of the scheduling application to the tasks read from a file: a task
    /// is shown when each test of the filter holds for the task field it names.
    /// </summary>
    public class FilterEvaluator
    {
        /// <summary>
        /// The tasks that the filter shows; none when there is no filter.
        /// </summary>
        public IEnumerable<pelnotec.Task> ExecuteFilter(string aFileName, Set<pelnotec.Task> aTasks, FilterItem aFilter)
        {
            if (aFilter == null)
            {
                return Enumerable.Empty<pelnotec.Task>();
            }

            return aTasks.Where(task => aFilter.Criteria.All(criterion => Test(task, criterion)));
        }

        private static bool Test(pelnotec.Task aTask, FilterCriterion aCriterion)
        {
            var property = typeof(pelnotec.Task).GetProperty(aCriterion.FieldName);
            object field = property == null ? null : property.GetValue(aTask, null);
            object value = field == null ? null : field.GetType().GetProperty("Value").GetValue(field, null);
            if (value is TimeValue)
            {
                value = ((TimeValue)value).Value;
            }

            int comparison;
            double number;
            if (value is IConvertible && !(value is string) && double.TryParse(aCriterion.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out number))
            {
                comparison = Convert.ToDouble(value, CultureInfo.InvariantCulture).CompareTo(number);
            }
            else
            {
                comparison = string.Compare(Convert.ToString(value, CultureInfo.InvariantCulture), aCriterion.Value, StringComparison.OrdinalIgnoreCase);
            }

            switch (aCriterion.Operator)
            {
                case "does not equal":
                    return comparison != 0;
                case "is greater than":
                    return comparison > 0;
                case "is less than":
                    return comparison < 0;
                default:
                    return comparison == 0;
            }
        }
    }
}
