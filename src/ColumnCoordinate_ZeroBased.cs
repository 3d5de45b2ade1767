/*
 * A column position counted from 0, tagged as Column, so the text "A" is parsed as Column 0.
 */
namespace IOLibs
{
    public class ColumnCoordinate_ZeroBased : Coordinate
    {
        public ColumnCoordinate_ZeroBased( uint columnToSet ) : base( CoordType.Column )
        {
            Column = columnToSet;
        }

        public uint Column { get; set; }

        public override string ToString()
        {
            return $"Column( {Column} )";
        }
    }
}
