namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IModelsService passes.
    /// </summary>
    public class MastersEntity
    {
    }
}
