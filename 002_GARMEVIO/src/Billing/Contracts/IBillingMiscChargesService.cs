/*
 * Declares editing, reading and deleting billing miscellaneous charges, each as a blocking and
 * Task-returning pair.
 */
using GARMEVIO.Users.Client;
using System;
using GARMEVIO.Billing.Contracts.DataSets;
using System.Data;
using GARMEVIO.Billing.Contracts.Dtos;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace GARMEVIO.Billing.Contracts
{
	public interface IBillingMiscChargesService
	{
		/// <summary>
		/// Writes arrive either as an untyped DataSet here or as a DTO list through SaveList.
		/// </summary>
		void Update(Principal p, DataSet ds);
		Task UpdateAsync(Principal p, DataSet ds);

		void DeleteMiscCharge(Principal p, Guid miscChargeId);
		Task DeleteMiscChargeAsync(Principal p, Guid miscChargeId);

		/// <summary>
		/// Returns the charges DataSet type, whereas GetMiscChargeView returns a separate view
		/// DataSet for the same id.
		/// </summary>
		dsBillingMiscCharges GetMiscCharge(Principal p, Guid miscChargeId);
		Task<dsBillingMiscCharges> GetMiscChargeAsync(Principal p, Guid miscChargeId);

		dsBillingMiscChargeView GetMiscChargeView(Principal p, Guid miscChargeId);
		Task<dsBillingMiscChargeView> GetMiscChargeViewAsync(Principal p, Guid miscChargeId);

		/// <summary>
		/// Keyed by the billing entry record the new charge will belong to, not by a charge id.
		/// </summary>
		dsBillingMiscChargeView GetNewMiscChargeView(Principal p, Guid billingEntryRecordId);
		Task<dsBillingMiscChargeView> GetNewMiscChargeViewAsync(Principal p, Guid billingEntryRecordId);

		MiscChargeDto GetMiscChargeDto(Principal p, Guid miscChargeId);
		Task<MiscChargeDto> GetMiscChargeDtoAsync(Principal p, Guid miscChargeId);

		/// <summary>
		/// This is the DTO counterpart of GetNewMiscChargeView and takes the same billing entry
		/// record id.
		/// </summary>
		MiscChargeDto GetNewMiscChargeDto(Principal p, Guid billingEntryRecordId);
		Task<MiscChargeDto> GetNewMiscChargeDtoAsync(Principal p, Guid billingEntryRecordId);

		void SaveList(Principal p, List<MiscChargeDto> miscCharges);
		Task SaveListAsync(Principal p, List<MiscChargeDto> miscCharges);
	}
}
