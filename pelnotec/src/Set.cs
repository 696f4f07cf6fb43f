using System.Collections.Generic;

namespace pelnotec
{
    /// <summary>
    /// The members of a project (tasks, resources, assignments, links, filters) in file order.
    /// </summary>
    public class Set<T> : List<T>
    {
    }
}
