namespace IOLibs
{
    /// <summary>
    /// One edge of a cell range, used by SetBorder.
    /// </summary>
    public enum Border
    {
        // ReSharper disable once InconsistentNaming
        Left,
        Right,
        Top,
        Bottom
    }
}
