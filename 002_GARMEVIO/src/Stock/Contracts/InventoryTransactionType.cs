/*
 * Lists inventory transaction kinds as integer values.
 */
namespace GARMEVIO.Stock.Contracts
{
    public enum InventoryTransactionType
    {
        /// <summary>
        /// Numbering starts at 1, so Count is 12 and the default value 0 names no member.
        /// </summary>
        Transfer = 1,
        InventoryAdjustment,
        InitialFill,
        ReceivingTicket,
        Retirement,
        Reinstatement,
        ItemDeleted,
        WorkOrderPart,
        ToFromKit,
        Restack,
        Unstock,
        Count
    }
}
