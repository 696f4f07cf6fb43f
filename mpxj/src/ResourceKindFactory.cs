/*
 * Maps an MPXJ resource type value to a new pelnotec resource kind: 0 gives material, 1 work and 2
 * cost.
 */
using pelnotec;
using net.sf.mpxj;

namespace mpxj
{
    class ResourceKindFactory
    {
        public pelnotec.ResourceKind Make(net.sf.mpxj.ResourceType aResourceType)
        {
            switch (aResourceType.getValue())
            {
                case 0:
                    return new pelnotec.MaterialResource();

                case 1:
                    return new pelnotec.WorkResource();

                case 2:
                    return new pelnotec.CostResource();
            }

            // Any other value yields null, which callers must handle.
            return null;
        }
    }
}
