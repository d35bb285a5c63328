namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IStockpointDataService passes.
    /// </summary>
    public class StockpointData
    {
    }
}
