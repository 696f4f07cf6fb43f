using System.Collections.Generic;
using SPACommon;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Adapts a resource of the pelnotec model to IResource: its name, unique ID and cost rates.
    /// </summary>
    public class PELNOTECResource : IResource
    {
        private string name;
        private string uniqueID;
        private List<IPayRate> payRates;

        /// <summary>
        /// Converts the resource at once.
        /// </summary>
        public PELNOTECResource(pelnotec.Resource resource)
        {
            Convert(resource);
        }

        public bool CanConvert(object o)
        {
            return o is pelnotec.Resource;
        }

        /// <summary>
        /// Fills this instance from o and returns it; a missing name or ID becomes "". Each cost
        /// rate becomes one pay rate, in table order.
        /// </summary>
        public IResource Convert(object o)
        {
            pelnotec.Resource resource = o as pelnotec.Resource;
            name = resource.Name == null ? "" : resource.Name.Value;
            uniqueID = resource.UniqueID == null ? "" : resource.UniqueID.Value.ToString();
            payRates = new List<IPayRate>();
            var converter = new PELNOTECPayrate();
            foreach (pelnotec.CostRate costRate in resource.CostRates)
            {
                if (converter.CanConvert(costRate))
                {
                    payRates.Add(converter.Convert(costRate));
                }
            }

            return this;
        }

        public string Name
        {
            get { return name; }
        }

        public string UniqueID
        {
            get { return uniqueID; }
        }

        public List<IPayRate> PayRates
        {
            get { return payRates; }
        }
    }
}
