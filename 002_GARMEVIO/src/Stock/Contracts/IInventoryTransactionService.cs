using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Inventory transaction service used to stamp a transaction with the stock information.
    /// </summary>
    /// <remarks>
    /// Note that this service relies heavily upon the <see cref="InventoryKey"/> which is used
    /// to identify the part of stock to update.
    /// </remarks>
    public interface IInventoryTransactionService
    {
        /// <summary>
        /// Stamps the stock up and down associated with the access key tied to the entity with
        /// a particular quantity.
        /// </summary>
        /// <param name="orgId">The organization id.</param>
        /// <param name="createdOn">The created on date of the transaction associated with the stamping.</param>
        /// <param name="key">Key used to locate the entity in the stock database.</param>
        /// <param name="quantity">Quantity of items that are about to be stamped.</param>
        /// <param name="transactionId">The transaction id.</param>
        /// <param name="type">The <see cref="InventoryTransactionType"/> of the stamping event.</param>
        /// <param name="transactionRowId">For transactions with multiple rows, to indicate the row</param>
        void StampTransaction(string orgId,DateTime createdOn, InventoryKey key, int quantity, Guid transactionId, InventoryTransactionType type,Guid transactionRowId);

        /// <summary>
        /// Stamps the stock up and down associated with the access key tied to the entity with
        /// a particular quantity.
        /// </summary>
        /// <param name="orgId">The organization id.</param>
        /// <param name="createdOn">The created on date of the transaction associated with the stamping.</param>
        /// <param name="key">Key used to locate the entity in the stock database.</param>
        /// <param name="quantity">Quantity of items that are about to be stamped.</param>
        /// <param name="transactionId">The transaction id.</param>
        /// <param name="type">The <see cref="InventoryTransactionType"/> of the stamping event.</param>
        /// <param name="transactionRowId">For transactions with multiple rows, to indicate the row</param>
        Task StampTransactionAsync(string orgId, DateTime createdOn, InventoryKey key, int quantity, Guid transactionId, InventoryTransactionType type,Guid transactionRowId);

        /// <summary>
        /// Restakcks the items in <see cref="from"/> to the items associated with <see cref="to"/>.
        /// </summary>
        /// <param name="orgId">Organization id.</param>
        /// <param name="from">From key.</param>
        /// <param name="to">To key.</param>
        /// <param name="quantity">Quantity of items being restacked.</param>
        /// <param name="createdOn">Created on date of the transaction.</param>
        /// <param name="type">Type of transaction associated with the restacking of items.</param>
        void Restack(string orgId,InventoryKey from, InventoryKey to, int quantity, DateTime? createdOn, InventoryTransactionType type);

        /// <summary>
        /// Restakcks the items in <see cref="from"/> to the items associated with <see cref="to"/>.
        /// </summary>
        /// <param name="orgId">Organization id.</param>
        /// <param name="from">From key.</param>
        /// <param name="to">To key.</param>
        /// <param name="quantity">Quantity of items being restacked.</param>
        /// <param name="createdOn">Created on date of the transaction.</param>
        /// <param name="type">Type of transaction associated with the restacking of items.</param>
        Task RestackAsync(string orgId, InventoryKey from, InventoryKey to, int quantity, DateTime? createdOn, InventoryTransactionType type);

        /// <summary>
        /// Get all of the transaction views associated with particular <see cref="InventoryKey"/>.
        /// </summary>
        /// <param name="orgId">The organization id/subdomain.</param>
        List<TransactionView> GetTransactionViewsByKey(string orgId,InventoryKey key);

        /// <summary>
        /// Get all of the transaction views associated with particular <see cref="InventoryKey"/>.
        /// </summary>
        /// <param name="orgId">The organization id/subdomain.</param>
        Task<List<TransactionView>> GetTransactionViewsByKeyAsync(string orgId,InventoryKey key);

        /// <summary>
        /// Get all of the transaction views associated with particular <see cref="Guid"/>.
        /// </summary>
        List<TransactionView> GetTransactionViewsById(string orgId,Guid id);

        /// <summary>
        /// Get all of the transaction views associated with particular <see cref="Guid"/>.
        /// </summary>
        /// <param name="orgId">The organization id.</param>
        Task<List<TransactionView>> GetTransactionViewsByIdAsync(string orgId,Guid id);

        /// <summary>
        /// Updates the inventory adjustment
        /// </summary>
        void UpdateInventoryAdjustments(DataTable ds);

        /// <summary>
        /// Updates the inventory adjustment
        /// </summary>
        Task UpdateInventoryAdjustmentsAsync(DataTable ds);

    }

}
