namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IProductService passes.
    /// </summary>
    public class PurchaseInfo
    {
    }
}
