/*
 * Maps an MPXJ accrue type to where a resource's cost accrues: values 1, 2 and 3 give start, end
 * and prorated.
 */
using pelnotec;
using net.sf.mpxj;

namespace mpxj
{
    class ResourceAccrueAtKindFactory
    {
        public pelnotec.ResourceAccrueAtKind Make(net.sf.mpxj.AccrueType aAccrueType)
        {
            // No null check is made here, so aAccrueType must not be null; other values give null.
            switch (aAccrueType.getValue())
            {
                case 1:
                {
                    return new pelnotec.ResourceAccrueAtStart();
                }

                case 2:
                {
                    return new pelnotec.ResourceAccrueAtEnd();
                }

                case 3:
                {
                    return new pelnotec.ResourceAccrueAtProrated();
                }
            }

            return null;
        }
    }
}
