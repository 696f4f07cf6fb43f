/*
 * Maps an MPXJ accrue type to a new pelnotec fixed cost accrual kind: values 1, 2 and 3 give
 * start, end and prorated accrual.
 */
using pelnotec;
using net.sf.mpxj;

namespace mpxj
{
    class FixedCostAccrualKindFactory
    {
        public pelnotec.FixedCostAccrualKind Make(net.sf.mpxj.AccrueType aAccrueType)
        {
            pelnotec.FixedCostAccrualKind result = null;

            // A null accrue type, or any value outside 1 to 3, leaves the result null rather than
            // throwing.
            if (aAccrueType != null)
            {
                switch (aAccrueType.getValue())
                {
                    case 1:
                        result = new pelnotec.StartFixedCostAccrual();
                        break;

                    case 2:
                        result = new pelnotec.EndFixedCostAccrual();
                        break;

                    case 3:
                        result = new pelnotec.ProratedFixedCostAccrual();
                        break;
                }
            }

            return result;
        }
    }
}
