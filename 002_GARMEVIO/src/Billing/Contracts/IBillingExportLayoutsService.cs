/*
 * Declares storage and lookup of billing export layouts and of the columns they may use. Each
 * operation is a blocking method with a Task-returning twin.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Billing.Contracts
{
	public interface IBillingExportLayoutsService
	{
		List<ExportLayoutDto> Get(Principal p);
		Task<List<ExportLayoutDto>> GetAsync(Principal p);

		/// <summary>
		/// Returns a bool rather than throwing, so callers can see the outcome of a delete.
		/// </summary>
		bool Delete(Principal p, Guid layoutId);
		Task<bool> DeleteAsync(Principal p, Guid layoutId);

		/// <summary>
		/// Writes go through two paths: this one takes an untyped DataSet, while SaveList takes
		/// DTOs.
		/// </summary>
		void Update(Principal p, DataSet ds);
		Task UpdateAsync(Principal p, DataSet ds);

		void SaveList(Principal p, List<ExportLayoutDto> exportLayoutDtos);
		Task SaveListAsync(Principal p, List<ExportLayoutDto> exportLayoutDtos);

		List<ExportLayoutDto> GetExportLayouts(Principal p);
		Task<List<ExportLayoutDto>> GetExportLayoutsAsync(Principal p);

		ExportLayoutDto GetLayoutById(Principal p, System.Guid exportLayoutId);
		Task<ExportLayoutDto> GetLayoutByIdAsync(Principal p, System.Guid exportLayoutId);

		/// <summary>
		/// Column choices differ for detail exports and summary exports, so each has its own call.
		/// </summary>
		List<ExportColumnData> GetExportColumnsForDetails(Principal p);
		Task<List<ExportColumnData>> GetExportColumnsForDetailsAsync(Principal p);

		List<ExportColumnData> GetExportColumnsForSummary(Principal p);
		Task<List<ExportColumnData>> GetExportColumnsForSummaryAsync(Principal p);
	}
}
