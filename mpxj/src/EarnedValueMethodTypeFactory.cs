/*
 * Maps an MPXJ earned value method to a new pelnotec method object by its numeric value. Any value
 * other than 0 or 1 yields null.
 */
using pelnotec;
using net.sf.mpxj;

namespace mpxj
{
    class EarnedValueMethodTypeFactory
    {
        public pelnotec.EarnedValueMethodType Make(net.sf.mpxj.EarnedValueMethod aEarnedValueMethod)
        {
            switch (aEarnedValueMethod.getValue())
            {
                case 0:
                    return new pelnotec.PercentCompleteMethod();

                case 1:
                    return new pelnotec.PhysicalPercentCompleteMethod();
            }

            return null;
        }
    }
}
