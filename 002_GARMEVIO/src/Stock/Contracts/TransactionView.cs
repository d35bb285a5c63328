namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that IInventoryTransactionService passes.
    /// </summary>
    public class TransactionView
    {
    }
}
