namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IInventoryService passes.
    /// </summary>
    public class ToolInfoItemPurchaseRequestDto
    {
    }
}
