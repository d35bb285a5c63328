namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IInventoryAdjustmentService passes.
    /// </summary>
    public class InventoryAdjustmentDto
    {
    }
}
