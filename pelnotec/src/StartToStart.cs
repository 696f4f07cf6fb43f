/*
 * A RelationType subclass that only sets its Abbreviation to "SS" when constructed.
 */
namespace pelnotec
{
    public class StartToStart : RelationType
    {
        public StartToStart()
        {
            Abbreviation = "SS";
        }
    }
}
