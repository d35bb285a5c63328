namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IProductService and IStockpointDataService pass.
    /// </summary>
    public class StockInfo
    {
    }
}
