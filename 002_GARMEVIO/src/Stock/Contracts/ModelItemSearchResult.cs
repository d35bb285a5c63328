namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IScanBoxService passes.
    /// </summary>
    public class ModelItemSearchResult
    {
    }
}
