namespace IOLibs
{
    /// <summary>
    /// Page orientation for the active sheet's printout.
    /// </summary>
    public enum SheetOrientation
    {
        // ReSharper disable once InconsistentNaming
        Portrait,
        Landscape
    }
}
