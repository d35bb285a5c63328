/*
 * Declares the contract for queueing billing calculation and posting work by cost center, and for
 * reading back queue status. Every operation comes as a blocking method and a Task-returning twin
 * with the same parameters, and each takes the caller's Principal first. The three Add methods
 * share one parameter list: a cut-off date, the cost centers, a locking flag, a batch Guid and an
 * optional calc date. Status can come back as a typed DataSet or as a DTO list, filtered by an
 * optional stockpoint id and an optional status byte.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Billing.Contracts.DataSets;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Billing.Contracts
{
	public interface IBillingCalcQueueService
	{
		/// <summary>
		/// postTime is nullable, so a caller may submit without a posting time.
		/// </summary>
		void SubmitPostRequest(Principal p, Guid[] costCenterIds, int itemGroupId, DateTime? postTime);
		Task SubmitPostRequestAsync(Principal p, Guid[] costCenterIds, int itemGroupId, DateTime? postTime);

		void AddToolsAndMaterials(Principal p, DateTime cutOffDate, Guid[] costCenters, bool locking, Guid batchId, DateTime? calcDate);
		Task AddToolsAndMaterialsAsync(Principal p, DateTime cutOffDate, Guid[] costCenters, bool locking, Guid batchId, DateTime? calcDate);

		void AddMaterials(Principal p, DateTime cutOffDate, Guid[] costCenters, bool locking, Guid batchId, DateTime? calcDate);
		Task AddMaterialsAsync(Principal p, DateTime cutOffDate, Guid[] costCenters, bool locking, Guid batchId, DateTime? calcDate);

		void AddTools(Principal p, DateTime cutOffDate, Guid[] costCenters, bool locking, Guid batchId, DateTime? calcDate);
		Task AddToolsAsync(Principal p, DateTime cutOffDate, Guid[] costCenters, bool locking, Guid batchId, DateTime? calcDate);

		dsBillingCalcStatus GetStatus(Principal p, Guid? stockpointId, byte? status);
		Task<dsBillingCalcStatus> GetStatusAsync(Principal p, Guid? stockpointId, byte? status);

		dsBillingCalcStatus GetStatusForCloud(Principal p, Guid? stockpointId, byte? status);
		Task<dsBillingCalcStatus> GetStatusForCloudAsync(Principal p, Guid? stockpointId, byte? status);

		System.Collections.Generic.List<Dtos.BillingCalcCostCenterDto> GetStatusListForCloud(Principal p, Guid? stockpointId, byte? status);
		Task<System.Collections.Generic.List<Dtos.BillingCalcCostCenterDto>> GetStatusListForCloudAsync(Principal p, Guid? stockpointId, byte? status);

		/// <summary>
		/// Takes any sequence of cost center ids, not the array the Add methods use, with the same
		/// locking flag.
		/// </summary>
		void UpdateCostCenterLocks(Principal p, System.Collections.Generic.IEnumerable<Guid> ccIds, bool locking);
		Task UpdateCostCenterLocksAsync(Principal p, System.Collections.Generic.IEnumerable<Guid> ccIds, bool locking);
	}
}
