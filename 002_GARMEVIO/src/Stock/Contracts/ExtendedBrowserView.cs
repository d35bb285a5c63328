namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IExtendedBrowserService passes.
    /// </summary>
    public class ExtendedBrowserView
    {
    }
}
