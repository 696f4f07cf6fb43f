using System.Collections.Generic;

namespace SPACommon
{
    /// <summary>
    /// Stands for an assignment whose resource details the source does not hold, so that a task
    /// still counts as resourced. It converts nothing.
    /// </summary>
    public class DummyResource : IResource
    {
        private readonly List<IPayRate> payRates = new List<IPayRate>();

        public bool CanConvert(object o)
        {
            return false;
        }

        public IResource Convert(object o)
        {
            return this;
        }

        public string Name
        {
            get { return string.Empty; }
        }

        public string UniqueID
        {
            get { return string.Empty; }
        }

        public List<IPayRate> PayRates
        {
            get { return payRates; }
        }
    }
}
