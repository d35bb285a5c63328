namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Contract type that Asset and ChangeOwnerDto and CountsToProcess and IAssetService and ICountInvService and IInvKeysService and IInventoryTransactionService and IItemDeletionService and ILostFoundService and ToCountViewDto pass.
    /// </summary>
    public class InventoryKey
    {
    }
}
