// Stand-in for the Project Server library (Microsoft.Office.Project.Server.Library), which is not
// served by any package registry: only the members that the providers call.
namespace Microsoft.Office.Project.Server.Library
{
    public class EntityCollection
    {
        public static class Entities
        {
            /// <summary>
            /// The entity type of tasks, as custom field definitions name it.
            /// </summary>
            public static class TaskEntity
            {
                public const string UniqueId = "ebb7d0c4-0b5f-4f1d-9ae9-8f1d65cba1a9";
            }
        }
    }
}

namespace Microsoft.Office.Project.Server.Library.DataFlowElements
{
    /// <summary>
    /// The namespace that the driver names in a using line; the driver calls no member of it.
    /// </summary>
    public static class DataFlowElement
    {
    }
}
