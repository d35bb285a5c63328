/*
 * Forwards hourly usage requests for a cost center to the remote BillingHourlyUsageService, with
 * one synchronous and one awaitable method per operation. Each method takes a content object from
 * GetContents, appends the principal under "p" and any other arguments under fixed string keys,
 * and hands the content to SendRequest or SendRequestAsync with an operation name. Nothing is kept
 * between calls apart from what the base class holds, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data;
using GARMEVIO.Billing.Contracts;
using GARMEVIO.Billing.Contracts.DataSets;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class BillingHourlyUsageServiceRemote : ApiClientBase, IBillingHourlyUsageService
    {
        /// <summary>
        /// The base constructor runs first with the URL and token, and ServiceName is assigned
        /// afterwards, so it is already set before any method on this instance can send a request.
        /// </summary>
        public BillingHourlyUsageServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
             : base(apiUrl, authToken)
        {
            ServiceName = "BillingHourlyUsageService";
        }
        /// <summary>
		/// Get dsBillingHourlyUsageView object
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<returns>dsBillingHourlyUsageView</returns>
		public dsBillingHourlyUsageView GetBillingHourlyUsageView(Principal p)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            // The type argument tells SendRequest what to read the reply as; here the reply
            // becomes a dsBillingHourlyUsageView dataset.
            var result = SendRequest<dsBillingHourlyUsageView>("GetBillingHourlyUsageView", c, true);
            return result;
        }

        /// <summary>
        /// Uses the same "GetBillingHourlyUsageView" operation name and keys as the synchronous
        /// method, so both reach the same remote operation and differ only in how the caller waits.
        /// </summary>
        public async Task<dsBillingHourlyUsageView> GetBillingHourlyUsageViewAsync(Principal p)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            var result = await SendRequestAsync<dsBillingHourlyUsageView>("GetBillingHourlyUsageView", c, true);
            return result;
        }

        /// <summary>
		/// Returns hourly usages given a costcenterid
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="costCenterId">primary key</param>
		///<returns>List of BillingHourlyUsageDto</returns>
		public List<BillingHourlyUsageDto> GetBillingHourlyUsageList(Principal p,System.Guid costCenterId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "costCenterId", costCenterId);
            // The key "costCenterId" and the operation name are string literals, so renaming the
            // C# parameter leaves the request unchanged, while editing a literal changes what is
            // sent.
            var result = SendRequest<List<BillingHourlyUsageDto>>("GetBillingHourlyUsageList", c, true);
            return result;
        }

        public async Task<List<BillingHourlyUsageDto>> GetBillingHourlyUsageListAsync(Principal p,System.Guid costCenterId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "costCenterId", costCenterId);
            var result = await SendRequestAsync<List<BillingHourlyUsageDto>>("GetBillingHourlyUsageList", c, true);
            return result;
        }

        /// <summary>
		/// Insert/Update BillingHourlyUsage dataview
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="dsView">DataSet</param>
		public void Save(Principal p,System.Data.DataSet dsView)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            // The dataset goes through AppendDataSet rather than AppendContent, a separate path
            // for DataSet values, under the key "dsView".
            AppendDataSet(c, "dsView", dsView);
            SendRequest("Save", c, true);
        }

        public async Task SaveAsync(Principal p,System.Data.DataSet dsView)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendDataSet(c, "dsView", dsView);
            await SendRequestAsync("Save", c, true);
        }

        /// <summary>
        /// Saves from a list of BillingHourlyUsageDto instead of a dataset and uses the "SaveList"
        /// operation rather than "Save"; the list is sent under the singular key
        /// "billingHourlyUsageDto", which must stay as written.
        /// </summary>
        public void SaveList(Principal p,List<BillingHourlyUsageDto> billingHourlyUsageDto)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "billingHourlyUsageDto", billingHourlyUsageDto);
            SendRequest("SaveList", c, true);
        }

        public async Task SaveListAsync(Principal p,List<BillingHourlyUsageDto> billingHourlyUsageDto)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "billingHourlyUsageDto", billingHourlyUsageDto);
            await SendRequestAsync("SaveList", c, true);
        }

        /// <summary>
		/// Delete BillingHourlyUsage row(s)
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="recordId">BillingHourlyUsage.Id to delete</param>
		public void DeleteBillingHourlyUsage(Principal p,System.Guid recordId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "recordId", recordId);
            // The non-generic SendRequest is used because no reply value is read, so the caller
            // gets nothing back about how many rows were removed.
            SendRequest("DeleteBillingHourlyUsage", c, true);
        }

        public async Task DeleteBillingHourlyUsageAsync(Principal p,System.Guid recordId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "recordId", recordId);
            await SendRequestAsync("DeleteBillingHourlyUsage", c, true);
        }

    }
}
