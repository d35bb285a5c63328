/*
 * Client for inventory transactions. It records a single transaction, moves a quantity between two
 * keys, and reads transaction views by key or by id. Almost every method adds its arguments with
 * AppendContent. UpdateInventoryAdjustments is the exception: it sends a DataTable through
 * AppendDataTable. Each operation has a sync and an Async method with identical payloads and
 * operation names. No principal is sent here, and orgId scopes the other methods.
 */
namespace GARMEVIO.CoreApi.Client
{
    public class InventoryTransactionServiceRemote : GARMEVIO.CoreApi.Client.ApiClientBase, GARMEVIO.Stock.Contracts.IInventoryTransactionService
    {
        public InventoryTransactionServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "InventoryTransactionService";
        }

        /// <summary>
        /// Seven arguments become seven keys, appended in signature order. The key, quantity, type
        /// and both ids together describe one transaction, and nothing is read back.
        /// </summary>
        public void StampTransaction(System.String orgId, System.DateTime createdOn, GARMEVIO.Stock.Contracts.InventoryKey key, System.Int32 quantity, System.Guid transactionId, GARMEVIO.Stock.Contracts.InventoryTransactionType type, System.Guid transactionRowId)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            // createdOn is a non-nullable DateTime here, so a value is always sent. In Restack the
            // same key can carry null.
            AppendContent(postContents, "createdOn", createdOn);
            AppendContent(postContents, "key", key);
            AppendContent(postContents, "quantity", quantity);
            AppendContent(postContents, "transactionId", transactionId);
            AppendContent(postContents, "type", type);
            AppendContent(postContents, "transactionRowId", transactionRowId);
            string fnName = "StampTransaction";
            SendRequest(fnName, postContents);
        }

        public async System.Threading.Tasks.Task StampTransactionAsync(System.String orgId, System.DateTime createdOn, GARMEVIO.Stock.Contracts.InventoryKey key, System.Int32 quantity, System.Guid transactionId, GARMEVIO.Stock.Contracts.InventoryTransactionType type, System.Guid transactionRowId)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "createdOn", createdOn);
            AppendContent(postContents, "key", key);
            AppendContent(postContents, "quantity", quantity);
            AppendContent(postContents, "transactionId", transactionId);
            AppendContent(postContents, "type", type);
            AppendContent(postContents, "transactionRowId", transactionRowId);
            string fnName = "StampTransaction";
            await SendRequestAsync(fnName, postContents);
        }

        /// <summary>
        /// Moves a quantity from one InventoryKey to another in one request. createdOn is nullable,
        /// so a caller may send null instead of a timestamp.
        /// </summary>
        public void Restack(System.String orgId, GARMEVIO.Stock.Contracts.InventoryKey from, GARMEVIO.Stock.Contracts.InventoryKey to, System.Int32 quantity, System.Nullable<System.DateTime> createdOn, GARMEVIO.Stock.Contracts.InventoryTransactionType type)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            // "from" and "to" are both full InventoryKey objects. Swapping the arguments would
            // reverse the direction of the move with no compile error, since both have the same
            // type.
            AppendContent(postContents, "from", from);
            AppendContent(postContents, "to", to);
            AppendContent(postContents, "quantity", quantity);
            AppendContent(postContents, "createdOn", createdOn);
            AppendContent(postContents, "type", type);
            string fnName = "Restack";
            SendRequest(fnName, postContents);
        }

        public async System.Threading.Tasks.Task RestackAsync(System.String orgId, GARMEVIO.Stock.Contracts.InventoryKey from, GARMEVIO.Stock.Contracts.InventoryKey to, System.Int32 quantity, System.Nullable<System.DateTime> createdOn, GARMEVIO.Stock.Contracts.InventoryTransactionType type)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "from", from);
            AppendContent(postContents, "to", to);
            AppendContent(postContents, "quantity", quantity);
            AppendContent(postContents, "createdOn", createdOn);
            AppendContent(postContents, "type", type);
            string fnName = "Restack";
            await SendRequestAsync(fnName, postContents);
        }

        /// <summary>
        /// Reads views by a full InventoryKey. GetTransactionViewsById below reads by a Guid sent
        /// under the generic key "id"; both return the same list type.
        /// </summary>
        public System.Collections.Generic.List<GARMEVIO.Stock.Contracts.TransactionView> GetTransactionViewsByKey(System.String orgId, GARMEVIO.Stock.Contracts.InventoryKey key)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "key", key);
            string fnName = "GetTransactionViewsByKey";
            return SendRequest<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.TransactionView>>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.TransactionView>> GetTransactionViewsByKeyAsync(System.String orgId, GARMEVIO.Stock.Contracts.InventoryKey key)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "key", key);
            string fnName = "GetTransactionViewsByKey";
            return await SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.TransactionView>>(fnName, postContents);
        }

        public System.Collections.Generic.List<GARMEVIO.Stock.Contracts.TransactionView> GetTransactionViewsById(System.String orgId, System.Guid id)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "id", id);
            string fnName = "GetTransactionViewsById";
            return SendRequest<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.TransactionView>>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.TransactionView>> GetTransactionViewsByIdAsync(System.String orgId, System.Guid id)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "id", id);
            string fnName = "GetTransactionViewsById";
            return await SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Stock.Contracts.TransactionView>>(fnName, postContents);
        }

        public void UpdateInventoryAdjustments(System.Data.DataTable ds)
        {
            var postContents = GetContents();
            // A DataTable is added through AppendDataTable rather than AppendContent, so it goes
            // through the base class's separate path for that type. Any other table-shaped
            // argument added later would need the same call.
            AppendDataTable(postContents, "ds", ds);
            string fnName = "UpdateInventoryAdjustments";
            // Only the table is sent: no orgId or principal, unlike the other operations in this
            // class.
            SendRequest(fnName, postContents);
        }

        public async System.Threading.Tasks.Task UpdateInventoryAdjustmentsAsync(System.Data.DataTable ds)
        {
            var postContents = GetContents();
            AppendDataTable(postContents, "ds", ds);
            string fnName = "UpdateInventoryAdjustments";
            // Async twin with the same AppendDataTable payload, so a change to how the table is
            // added must be made in both methods.
            await SendRequestAsync(fnName, postContents);
        }
    }
}
