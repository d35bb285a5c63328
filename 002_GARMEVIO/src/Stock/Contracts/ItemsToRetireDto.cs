namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that ITransferRetirementService passes.
    /// </summary>
    public class ItemsToRetireDto
    {
    }
}
