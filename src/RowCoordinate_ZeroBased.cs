/*
 * A row position counted from 0, tagged as Row, so the text row "1" is stored as 0.
 */
namespace IOLibs
{
    public class RowCoordinate_ZeroBased : Coordinate
    {
        public RowCoordinate_ZeroBased( uint rowToSet ) : base( CoordType.Row )
        {
            Row = rowToSet;
        }

        public uint Row { get; set; } 

        public override string ToString()
        {
            return $"Row( {Row} )";
        }
    }
}
