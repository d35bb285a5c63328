/*
 * Sends miscellaneous charge requests to the remote BillingMiscChargesService, offering each
 * operation as a synchronous method and an awaitable twin that use the same operation name and
 * keys. Two styles sit side by side: GetMiscCharge, GetMiscChargeView and GetNewMiscChargeView
 * return typed datasets and Update sends a DataSet, while GetMiscChargeDto, GetNewMiscChargeDto
 * and SaveList work with MiscChargeDto objects. Every method builds its content from GetContents,
 * appends the principal under "p" and its other arguments under fixed keys, and passes it with the
 * operation name to SendRequest or SendRequestAsync.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Data;
using GARMEVIO.Billing.Contracts;
using GARMEVIO.Billing.Contracts.DataSets;
using GARMEVIO.Billing.Contracts.Dtos;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class BillingMiscChargesServiceRemote : ApiClientBase, IBillingMiscChargesService
    {
        /// <summary>
        /// ServiceName is set after the base constructor has taken the URL and token; operation
        /// names used here such as "Update" and "SaveList" also appear in other clients, paired
        /// there with a different ServiceName.
        /// </summary>
        public BillingMiscChargesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
             : base(apiUrl, authToken)
        {
            ServiceName = "BillingMiscChargesService";
        }
		/// <summary>
		/// Takes a plain System.Data.DataSet and sends it through AppendDataSet under the key "ds"
		/// rather than AppendContent; no reply value is read.
		/// </summary>
		public void Update(Principal p,System.Data.DataSet ds)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendDataSet(c, "ds", ds);
            SendRequest("Update", c, true);
        }

        public async Task UpdateAsync(Principal p,System.Data.DataSet ds)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendDataSet(c, "ds", ds);
            await SendRequestAsync("Update", c, true);
        }

        /// <summary>
		/// Deletes a misc. charge from the database
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="miscChargeId">Record ID of the misc. charge</param>
		public void DeleteMiscCharge(Principal p,System.Guid miscChargeId)
		{
// Sends only the principal and the charge id; because the non-generic SendRequest is used and the
// method returns void, whether a row was removed is not reported to the caller.
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "miscChargeId", miscChargeId);
            SendRequest("DeleteMiscCharge", c, true);
        }

        public async Task DeleteMiscChargeAsync(Principal p,System.Guid miscChargeId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "miscChargeId", miscChargeId);
            await SendRequestAsync("DeleteMiscCharge", c, true);
        }

        /// <summary>
		/// Retrieves a misc. charge dataset
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="miscChargeId">MiscChargeId to return</param>
		///<returns>dsBillingMiscCharges dataset</returns>
		public dsBillingMiscCharges GetMiscCharge(Principal p,System.Guid miscChargeId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "miscChargeId", miscChargeId);
            // Uses the same "miscChargeId" key as DeleteMiscCharge, but the reply is read as a
            // dsBillingMiscCharges dataset.
            var result = SendRequest<dsBillingMiscCharges>("GetMiscCharge", c, true);
            return result;
        }

        public async Task<dsBillingMiscCharges> GetMiscChargeAsync(Principal p,System.Guid miscChargeId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "miscChargeId", miscChargeId);
            var result = await SendRequestAsync<dsBillingMiscCharges>("GetMiscCharge", c, true);
            return result;
        }

        /// <summary>
		/// Get MiscChargeView dataset.  Dataview with info needed for misc. charges.
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="miscChargeId">Record id of the misc charge</param>
		///<returns>dsBillingMiscChargeView dataset</returns>
		public dsBillingMiscChargeView GetMiscChargeView(Principal p,System.Guid miscChargeId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "miscChargeId", miscChargeId);
            // Differs from GetMiscCharge only in the operation name and the reply type
            // dsBillingMiscChargeView; the arguments sent are identical.
            var result = SendRequest<dsBillingMiscChargeView>("GetMiscChargeView", c, true);
            return result;
        }

        public async Task<dsBillingMiscChargeView> GetMiscChargeViewAsync(Principal p,System.Guid miscChargeId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "miscChargeId", miscChargeId);
            var result = await SendRequestAsync<dsBillingMiscChargeView>("GetMiscChargeView", c, true);
            return result;
        }

        /// <summary>
		/// Get new MiscChargeView dataset for editing
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="billingEntryRecordId">Payment form record id</param>
		///<returns>dsBillingMiscChargeView dataset</returns>
		public dsBillingMiscChargeView GetNewMiscChargeView(Principal p,System.Guid billingEntryRecordId)
		{
// Takes a billing entry id, not a misc charge id, and sends it under the key
// "billingEntryRecordId"; the reply is read as the same dsBillingMiscChargeView type that
// GetMiscChargeView returns.
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "billingEntryRecordId", billingEntryRecordId);
            var result = SendRequest<dsBillingMiscChargeView>("GetNewMiscChargeView", c, true);
            return result;
        }

        public async Task<dsBillingMiscChargeView> GetNewMiscChargeViewAsync(Principal p,System.Guid billingEntryRecordId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "billingEntryRecordId", billingEntryRecordId);
            var result = await SendRequestAsync<dsBillingMiscChargeView>("GetNewMiscChargeView", c, true);
            return result;
        }

        /// <summary>
		/// Gets a misc charge dto for editing
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="miscChargeId">MiscChargeId to get</param>
		///<returns>MiscChargeDto</returns>
		public MiscChargeDto GetMiscChargeDto(Principal p,System.Guid miscChargeId)
		{
// The DTO counterpart of GetMiscCharge: same key and id, but the reply is read as a single
// MiscChargeDto object instead of a dataset.
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "miscChargeId", miscChargeId);
            var result = SendRequest<MiscChargeDto>("GetMiscChargeDto", c, true);
            return result;
        }

        public async Task<MiscChargeDto> GetMiscChargeDtoAsync(Principal p,System.Guid miscChargeId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "miscChargeId", miscChargeId);
            var result = await SendRequestAsync<MiscChargeDto>("GetMiscChargeDto", c, true);
            return result;
        }

        /// <summary>
		/// Get new misc charge dto for editing
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="billingEntryRecordId">BillingEntry.id of the billing entry</param>
		///<returns>MiscChargeDto</returns>
		public MiscChargeDto GetNewMiscChargeDto(Principal p,System.Guid billingEntryRecordId)
		{
// Like GetNewMiscChargeView this is keyed by the billing entry id under "billingEntryRecordId",
// but the reply is read as a MiscChargeDto.
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "billingEntryRecordId", billingEntryRecordId);
            var result = SendRequest<MiscChargeDto>("GetNewMiscChargeDto", c, true);
            return result;
        }

        public async Task<MiscChargeDto> GetNewMiscChargeDtoAsync(Principal p,System.Guid billingEntryRecordId)
		{
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "billingEntryRecordId", billingEntryRecordId);
            var result = await SendRequestAsync<MiscChargeDto>("GetNewMiscChargeDto", c, true);
            return result;
        }

        /// <summary>
		/// Saves a list of misc charges
		/// </summary>
		///        
		///<param name="p">Principal object</param>
		///<param name="miscCharges">List of MiscChargeDtos to save</param>
		public void SaveList(Principal p,List<MiscChargeDto> miscCharges)
		{
// The whole list is appended as one value under "miscCharges" and sent in a single "SaveList"
// request, so the charges travel together rather than one call per charge.
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "miscCharges", miscCharges);
            SendRequest("SaveList", c, true);
        }

        public async Task SaveListAsync(Principal p,List<MiscChargeDto> miscCharges)
		{
// Returns no value of its own, so awaiting the task is how a caller knows the save request has
// finished.
var c = GetContents();
            AppendContent(c, "p", p);
            AppendContent(c, "miscCharges", miscCharges);
            await SendRequestAsync("SaveList", c, true);
        }

    }
}
