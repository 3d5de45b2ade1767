/*
 * Vertical alignment choices; SmartXlsWrapper maps Top, Center and Bottom to codes 0, 1 and 2.
 */
namespace IOLibs
{
    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom
    }
}
