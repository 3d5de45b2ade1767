/*
 * Three separate enums, for cells, columns and rows, each with only yes or no.
 */
namespace CSharpTest
{
    public enum AllowCells
    {
        yes,
        no
    };
    public enum AllowColumns
    {
        yes,
        no
    };
    public enum AllowRows
    {
        yes,
        no
    };
}
