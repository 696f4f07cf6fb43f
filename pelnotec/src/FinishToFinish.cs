/*
 * A RelationType subclass that only sets its Abbreviation to "FF" when constructed.
 */
namespace pelnotec
{
    public class FinishToFinish : RelationType
    {
        public FinishToFinish()
        {
            Abbreviation = "FF";
        }
    }
}
