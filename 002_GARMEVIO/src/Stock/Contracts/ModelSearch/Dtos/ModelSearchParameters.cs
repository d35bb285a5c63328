namespace GARMEVIO.Stock.Contracts.ModelSearch.Dtos
{
    /// <summary>
    /// Contract type that IModelSearchService passes.
    /// </summary>
    public class ModelSearchParameters
    {
    }
}
