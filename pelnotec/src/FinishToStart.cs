/*
 * A RelationType subclass that only sets its Abbreviation to "FS" when constructed.
 */
namespace pelnotec
{
    public class FinishToStart : RelationType
    {
        public FinishToStart()
        {
            Abbreviation = "FS";
        }
    }
}
