/*
 * A cell position with row and column both counted from 0, so the text "B3" is parsed as Row 2,
 * Column 1.
 */
namespace IOLibs
{
    public class CellCoordinate_ZeroBased : Coordinate
    {
        public CellCoordinate_ZeroBased( uint rowToSet, uint columnToSet ) : base( CoordType.Cell )
        {
            Row = rowToSet;
            Column = columnToSet;
        }

        public uint Column { get; set; }
        public uint Row { get; set; }

        public override string ToString()
        {
            return $"Cell( Rad: {Row} Column: {Column} )";
        }
    }
}
