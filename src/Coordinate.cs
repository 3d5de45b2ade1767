/*
 * Base for positions whose Type tag, fixed at construction, tells callers which subtype to cast
 * to.
 */
namespace IOLibs
{
    public abstract class Coordinate
    {
        public enum CoordType
        {
            Cell,
            Row,
            Column
        }

        public CoordType Type { get; private set; }

        public Coordinate( CoordType type )
        {
            Type = type;
        }
    }
}
