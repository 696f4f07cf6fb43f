using System.Collections.Generic;

namespace SPACommon
{
    /// <summary>
    /// A resource assigned to a task. CanConvert tells whether Convert can read the given source
    /// object; Convert fills the resource from it and returns the result.
    /// </summary>
    public interface IResource
    {
        bool CanConvert(object o);

        IResource Convert(object o);

        string Name { get; }

        string UniqueID { get; }

        List<IPayRate> PayRates { get; }
    }
}
