/*
 * Applies a prefilter described by a ProjectFileSet and returns any error text from ProjectUtils.
 * A custom filter is applied by name. A quick filter first has its symbolic operator turned into a
 * phrase, then rewrites a filter called "SPA: Global Filter" from the set's field and value, and
 * is applied only afterwards.
 */
namespace ProjectTaskDriver
{
    using SPACommon;
    using SPAInternal;

    public class ProjectTaskHelper
    {
        public static string RunProjectGlobalPrefilter(ProjectFileSet projectSet)
        {
            string error = "";
            // Without a prefilter nothing is called, and the initial empty string is returned.
            if (projectSet.UsingPrefilter)
            {
                if (!projectSet.UseQuickFilter)
                {
                    error = ProjectUtils.TryFilterApply(projectSet.CustomFilterName, false, "", "");
                    if (!string.IsNullOrEmpty(error))
                    {
                        return error;
                    }
                    return error;
                }
                // An OperatorType outside the six handled symbols leaves the literal "=" as the
                // operator passed on; for example, ">=" becomes "is greater than or equal to".
                string filterOperator = "=";
                switch (projectSet.OperatorType)
                {
                    case "=":
                        filterOperator = "equals";
                        break;

                    case "<>":
                        filterOperator = "does not equal";
                        break;

                    case "<":
                        filterOperator = "is less than";
                        break;

                    case "<=":
                        filterOperator = "is less than or equal to";
                        break;

                    case ">":
                        filterOperator = "is greater than";
                        break;

                    case ">=":
                        filterOperator = "is greater than or equal to";
                        break;
                }
                error = ProjectUtils.TryFilterEdit("SPA: Global Filter", true, true, true, false, "", projectSet.QuickFilterName, "", filterOperator, projectSet.QuickFilterValue, "And", false, false);
                // The filter is applied only when the edit reported no error. Otherwise the edit's
                // error is what gets returned at the end.
                if (string.IsNullOrEmpty(error))
                {
                    error = ProjectUtils.TryFilterApply("SPA: Global Filter", false, "", "");
                    if (!string.IsNullOrEmpty(error))
                    {
                        return error;
                    }
                }
            }
            return error;
        }
    }
}
