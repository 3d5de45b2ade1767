/*
 * Horizontal alignment choices; SmartXlsWrapper maps Left, Center and Right to codes 1, 2 and 3.
 */
namespace IOLibs
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
    }
}
