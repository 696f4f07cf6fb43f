/*
 * Converts MPXJ values into pelnotec's model: a duration becomes the TimeValue subclass picked by
 * its unit code, a relation code becomes a link kind, and a constraint code with an optional date
 * becomes a constraint. The kind factories are created once per map and are not used by these
 * methods.
 */
using System;
using pelnotec;
using net.sf.mpxj;

namespace mpxj
{
    /// <summary>
    /// Maps MPXJ's types onto pelnotec's: the kind factories, the time units (MPXJ's unit codes
    /// index TimeValueEnumeration), link types and constraints.
    /// </summary>
    public class MPXJTypeMap : TypeMap
    {
        internal readonly ResourceKindFactory ResourceKindFactory = new ResourceKindFactory();
        internal readonly ResourceAccrueAtKindFactory ResourceAccrueAtKindFactory = new ResourceAccrueAtKindFactory();
        internal readonly FixedCostAccrualKindFactory FixedCostAccrualKindFactory = new FixedCostAccrualKindFactory();
        internal readonly WorkContourKindFactory WorkContourKindFactory = new WorkContourKindFactory();
        internal readonly EarnedValueMethodTypeFactory EarnedValueMethodTypeFactory = new EarnedValueMethodTypeFactory();
        /// <summary>
        /// Indexed by MPXJ's integer unit code; each entry is the type that MakeTimeValue
        /// constructs.
        /// </summary>
        private readonly TimeValueEnumeration _TimeValueTypes = new TimeValueEnumeration();

        internal TimeValue MakeTimeValue(Duration aDuration)
        {
            // A missing duration stays missing (null) rather than becoming a zero value.
            if (aDuration == null)
            {
                return null;
            }

            // The type found for the unit code is built with the duration's amount as its one
            // constructor argument.
            return (TimeValue)Activator.CreateInstance(_TimeValueTypes[aDuration.getUnits().getValue()], aDuration.getDuration());
        }

        internal pelnotec.RelationType MakeRelationType(net.sf.mpxj.RelationType aRelationType)
        {
            // Only codes 0, 2 and 3 are matched; every other code, 1 included, falls through to
            // FinishToStart.
            switch (aRelationType.getValue())
            {
                case 0:
                    return new FinishToFinish();
                case 2:
                    return new StartToFinish();
                case 3:
                    return new StartToStart();
                default:
                    return new FinishToStart();
            }
        }

        /// <summary>
        /// A missing constraint type is As Soon As Possible.
        /// </summary>
        internal Constraint MakeConstraint(net.sf.mpxj.ConstraintType aConstraintType, DateTime? aConstraintDate)
        {
            ConstraintWithDate result;
            // A null type is treated as code 0, which reaches the default case and gives
            // AsSoonAsPossible.
            switch (aConstraintType == null ? 0 : aConstraintType.getValue())
            {
                case 1:
                    // Returned straight away, so no date is attached.
                    return new AsLateAsPossible();
                case 2:
                    result = new MustStartOn();
                    break;
                case 3:
                    result = new MustFinishOn();
                    break;
                case 4:
                    result = new StartNoEarlierThan();
                    break;
                case 5:
                    result = new StartNoLaterThan();
                    break;
                case 6:
                    result = new FinishNoEarlierThan();
                    break;
                case 7:
                    result = new FinishNoLaterThan();
                    break;
                default:
                    return new AsSoonAsPossible();
            }

            // For example, code 4 with a date gives StartNoEarlierThan on that date; code 4
            // without one gives StartNoEarlierThan with no date set here.
            if (aConstraintDate.HasValue)
            {
                result.ConstraintDate = new ConstraintDate(aConstraintDate.Value);
            }

            return result;
        }
    }
}
