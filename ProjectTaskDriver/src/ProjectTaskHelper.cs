namespace ProjectTaskDriver
{
    using SPACommon;
    using SPAInternal;

    public class ProjectTaskHelper
    {
        /// <summary>
        /// Applies the project set's global prefilter to the active plan. It returns an empty
        /// string on success or when no prefilter is set, and otherwise the message from the filter
        /// call that failed.
        /// </summary>
        public static string RunProjectGlobalPrefilter(ProjectFileSet projectSet)
        {
            string projectTaskFilterFound = "";
            if (projectSet.UsingPrefilter)
            {
                // A custom filter is applied by name as it already stands in the plan. No filter
                // is created or changed in this case.
                if (!projectSet.UseQuickFilter)
                {
                    projectTaskFilterFound = ProjectUtils.TryFilterApply(projectSet.CustomFilterName, false, "", "");
                    if (!string.IsNullOrEmpty(projectTaskFilterFound))
                    {
                        return projectTaskFilterFound;
                    }
                    return projectTaskFilterFound;
                }
                // An operator not listed below leaves the literal "=", not the word form the
                // filter call is given for the other operators.
                string text2 = "=";
                switch (projectSet.OperatorType)
                {
                    case "=":
                        text2 = "equals";
                        break;

                    case "<>":
                        text2 = "does not equal";
                        break;

                    case "<":
                        text2 = "is less than";
                        break;

                    case "<=":
                        text2 = "is less than or equal to";
                        break;

                    case ">":
                        text2 = "is greater than";
                        break;

                    case ">=":
                        text2 = "is greater than or equal to";
                        break;
                }
                // Creates or overwrites the shared filter named "SPA: Global Filter" from the
                // quick-filter field, operator and value. Applying that same name next relies on
                // this edit having succeeded, so the order of the two calls matters.
                projectTaskFilterFound = ProjectUtils.TryFilterEdit("SPA: Global Filter", true, true, true, false, "", projectSet.QuickFilterName, "", text2, projectSet.QuickFilterValue, "And", false, false);
                // The filter is applied only if the edit returned no message. Otherwise the edit's
                // message is returned and the filter is never applied.
                if (string.IsNullOrEmpty(projectTaskFilterFound))
                {
                    projectTaskFilterFound = ProjectUtils.TryFilterApply("SPA: Global Filter", false, "", "");
                    if (!string.IsNullOrEmpty(projectTaskFilterFound))
                    {
                        return projectTaskFilterFound;
                    }
                }
            }
            return projectTaskFilterFound;
        }
    }
}
