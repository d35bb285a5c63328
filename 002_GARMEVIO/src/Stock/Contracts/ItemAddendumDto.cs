namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IItemsService passes.
    /// </summary>
    public class ItemAddendumDto
    {
    }
}
