/*
 * Lists the border thicknesses a caller can ask for, from none to thick.
 */
namespace IOLibs
{
    public enum BorderSize
    {
        None,
        Thin,
        Medium,
        Thick
    }
}
