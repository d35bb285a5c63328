using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Billing.Contracts;
using GARMEVIO.Billing.Contracts.DataSets;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Remote proxy for the billing entry service; each method packs its arguments under fixed
    /// names and posts them to the server operation of the same name.
    /// </summary>
    public class BillingEntryServiceRemote : ApiClientBase, IBillingEntryService
    {
        public BillingEntryServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
             : base(apiUrl, authToken)
        {
            // Combined with each operation name to address the server, so it must match the
            // service name the server exposes.
            ServiceName = "BillingEntryService";
        }
        /// <summary>
		/// Get single BillingEntry detail (dataset) record
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="recordId">Primary key for Billing Entry record</param>
		///<returns>dsBillingEntryDetailView</returns>
		public dsBillingEntryDetailView GetDetailView(Principal p,System.Guid recordId)
		{
// The content keys must match the server's parameter names exactly, so renaming a C# parameter
// must not change the string key.
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "recordId", recordId);
            // The async twin sends to the same operation name, so both paths must be kept in step
            // when the operation is renamed.
            var result = SendRequest<dsBillingEntryDetailView>("GetDetailView", c, true);
            return result;
        }

        /// <summary>
        /// Same request as GetDetailView, awaited instead of blocking the calling thread.
        /// </summary>
        public async Task<dsBillingEntryDetailView> GetDetailViewAsync(Principal p,System.Guid recordId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "recordId", recordId);
            var result = await SendRequestAsync<dsBillingEntryDetailView>("GetDetailView", c, true);
            return result;
        }

        /// <summary>
		/// Get single BillingEntry detail (record) record
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="recordId">Primary key for Billing Entry record</param>
		///<returns>List of BillingEntryDetailDto</returns>
		public List<BillingEntryDetailDto> GetDetailList(Principal p,System.Guid recordId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "recordId", recordId);
            var result = SendRequest<List<BillingEntryDetailDto>>("GetDetailList", c, true);
            return result;
        }

        /// <summary>
        /// Same request as GetDetailList, awaited instead of blocking.
        /// </summary>
        public async Task<List<BillingEntryDetailDto>> GetDetailListAsync(Principal p,System.Guid recordId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "recordId", recordId);
            var result = await SendRequestAsync<List<BillingEntryDetailDto>>("GetDetailList", c, true);
            return result;
        }

        /// <summary>
		/// Update billing entry CostCode
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="billingEntryId">BillingEntry.Id to update</param>
		///<param name="costCodeId">CostCode.Id of the costcode</param>
		///<param name="updateTransfer">Also update all revenue transfers for this CostCode</param>
		public void UpdateCostCode(Principal p,System.Guid billingEntryId,System.Guid costCodeId,System.Boolean updateTransfer)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "billingEntryId", billingEntryId);
            AppendContent(c, "costCodeId", costCodeId);
            AppendContent(c, "updateTransfer", updateTransfer);
            // The void overload sends the request and expects no result body; failures surface
            // only through SendRequest itself.
            SendRequest("UpdateCostCode", c, true);
        }

        /// <summary>
        /// Awaited twin of UpdateCostCode; it sends the same four keys to the same operation.
        /// </summary>
        public async Task UpdateCostCodeAsync(Principal p,System.Guid billingEntryId,System.Guid costCodeId,System.Boolean updateTransfer)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "billingEntryId", billingEntryId);
            AppendContent(c, "costCodeId", costCodeId);
            AppendContent(c, "updateTransfer", updateTransfer);
            await SendRequestAsync("UpdateCostCode", c, true);
        }

        /// <summary>
		/// Return the transfer identifier for this billing entry (if the billing account has one, use that, otherwise use the billing account number).
		/// Used by datawindow reports to correctly group revenue transactions by transfer identifier. Ignores cost codes, so the billing svc transfer identifier 
		/// (TransferAccountNumber) used for grouping will always be the same for a given billing entry.
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="billingEntryId">BillingEntry.Id primary key</param>
		///<returns>String. Returns TransferAccountNumber or BillingAccountNumber if no TransferAccountNumber</returns>
		public string GetBillingEntryTransferNumber(Principal p,System.Guid billingEntryId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "billingEntryId", billingEntryId);
            // The result is whatever string the server sends back; this client adds no fallback of
            // its own.
            var result = SendRequest<System.String>("GetBillingEntryTransferNumber", c, true);
            return result;
        }

        /// <summary>
        /// Awaited twin of GetBillingEntryTransferNumber.
        /// </summary>
        public async Task<string> GetBillingEntryTransferNumberAsync(Principal p,System.Guid billingEntryId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "billingEntryId", billingEntryId);
            var result = await SendRequestAsync<System.String>("GetBillingEntryTransferNumber", c, true);
            return result;
        }

    }
}
