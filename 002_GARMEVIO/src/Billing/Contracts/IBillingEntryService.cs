/*
 * Declares reads and one update on a single billing entry, each in a blocking form and a
 * Task-returning form with the Principal first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Billing.Contracts.DataSets;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Billing.Contracts
{
	public interface IBillingEntryService
	{
		/// <summary>
		/// The same detail is also available from GetDetailList as a DTO list instead of a typed
		/// DataSet.
		/// </summary>
		dsBillingEntryDetailView GetDetailView(Principal p, Guid recordId);
		Task<dsBillingEntryDetailView> GetDetailViewAsync(Principal p, Guid recordId);
		List<BillingEntryDetailDto> GetDetailList(Principal p, Guid recordId);
		Task<List<BillingEntryDetailDto>> GetDetailListAsync(Principal p, Guid recordId);
		void UpdateCostCode(Principal p, Guid billingEntryId, Guid costCodeId, bool updateTransfer);
		Task UpdateCostCodeAsync(Principal p, Guid billingEntryId, Guid costCodeId, bool updateTransfer);
		string GetBillingEntryTransferNumber(Principal p, Guid billingEntryId);
		Task<string> GetBillingEntryTransferNumberAsync(Principal p, Guid billingEntryId);
	}
}
