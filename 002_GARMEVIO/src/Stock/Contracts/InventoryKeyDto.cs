namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that CountLineViewDto and CountTicketSummaryViewDto pass.
    /// </summary>
    public class InventoryKeyDto
    {
    }
}
