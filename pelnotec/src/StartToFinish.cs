/*
 * A RelationType subclass that only sets its Abbreviation to "SF" when constructed.
 */
namespace pelnotec
{
    public class StartToFinish : RelationType
    {
        public StartToFinish()
        {
            Abbreviation = "SF";
        }
    }
}
