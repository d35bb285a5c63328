namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IItemBrowserService passes.
    /// </summary>
    public class ItemBrowserView
    {
    }
}
