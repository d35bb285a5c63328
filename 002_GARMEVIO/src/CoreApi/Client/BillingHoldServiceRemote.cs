using System;
using System.Threading.Tasks;
using GARMEVIO.Billing.Contracts;
using GARMEVIO.Billing.Contracts.DataSets;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Remote proxy for placing and removing holds on transactions.
    /// </summary>
    public class BillingHoldServiceRemote : ApiClientBase, IBillingHoldService
    {
        public BillingHoldServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
             : base(apiUrl, authToken)
        {
            // Must match the server's service name for the hold operations to be found.
            ServiceName = "BillingHoldService";
        }
        /// <summary>
		/// Hold a transaction and appropriate billing account or costcode.
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="transactionId">Identifier of transaction to hold</param>
		///<param name="costCenterId">Identifier of costcenter to hold</param>
		///<param name="placedById">Identifier of user who placed the hold</param>
		public void HoldTransaction(Principal p,System.Guid transactionId,System.Guid costCenterId,System.Guid placedById)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "transactionId", transactionId);
            AppendContent(c, "costCenterId", costCenterId);
            AppendContent(c, "placedById", placedById);
            // The hold targets the transaction and the given cost center together, and records
            // placedById as the user who placed it.
            SendRequest("HoldTransaction", c, true);
        }

        /// <summary>
        /// Awaited twin of HoldTransaction with the same four keys.
        /// </summary>
        public async Task HoldTransactionAsync(Principal p,System.Guid transactionId,System.Guid costCenterId,System.Guid placedById)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "transactionId", transactionId);
            AppendContent(c, "costCenterId", costCenterId);
            AppendContent(c, "placedById", placedById);
            await SendRequestAsync("HoldTransaction", c, true);
        }

        /// <summary>
		/// Removes the billing hold flags from a transaction
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="transactionId">TransactionId to remove holds from</param>
		public void UnholdTransaction(Principal p,System.Guid transactionId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "transactionId", transactionId);
            // Only the transaction id is sent, so removal is not limited to one cost center or one
            // placing user.
            SendRequest("UnholdTransaction", c, true);
        }

        /// <summary>
        /// Awaited twin of UnholdTransaction.
        /// </summary>
        public async Task UnholdTransactionAsync(Principal p,System.Guid transactionId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "transactionId", transactionId);
            await SendRequestAsync("UnholdTransaction", c, true);
        }

    }
}
