namespace GARMEVIO.Library.Wireless
{
    /// <summary>
    /// Maker of a wireless tag; Unknown when no known tag model matches. The names are those of
    /// TagMfgFilter, which the scan compares by name.
    /// </summary>
    public enum TagManufacturer
    {
        Unknown,
        Align,
        Milwaukee,
        Dewalt
    }
}
