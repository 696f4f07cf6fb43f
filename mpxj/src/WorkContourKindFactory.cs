/*
 * Maps an MPXJ work contour to a new pelnotec contour object by its numeric value, from 0 for flat
 * through 8 for contoured. A value outside 0 to 8 yields null.
 */
using pelnotec;
using net.sf.mpxj;

namespace mpxj
{
    class WorkContourKindFactory
    {
        public pelnotec.WorkContourKind Make(net.sf.mpxj.WorkContour aWorkContour)
        {
            // getValue is called directly, so aWorkContour must not be null. Each call builds a
            // fresh object, so callers never share an instance.
            switch (aWorkContour.getValue())
            {
                case 0:
                    return new pelnotec.FlatWorkContour();

                case 1:
                    return new pelnotec.BackLoadedWorkContour();

                case 2:
                    return new pelnotec.FrontLoadedWorkContour();

                case 3:
                    return new pelnotec.DoublePeakWorkContour();

                case 4:
                    return new pelnotec.EarlyPeakWorkContour();

                case 5:
                    return new pelnotec.LatePeakWorkContour();

                case 6:
                    return new pelnotec.BellWorkContour();

                case 7:
                    return new pelnotec.TurtleWorkContour();

                case 8:
                    return new pelnotec.ContouredWorkContour();
            }

            return null;
        }
    }
}
