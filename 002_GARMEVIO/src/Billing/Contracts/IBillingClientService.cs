/*
 * Declares client-facing billing operations, most of which return a Guid rather than data. They
 * cover starting an export job, building browser and rate sheet views or lists, and publishing or
 * importing rate sheet workbooks. Each has a blocking form and a Task-returning form with
 * identical parameters, and each takes the Principal first. The only method here that returns
 * content directly is the spreadsheet fetch, which returns a byte array.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Billing.Contracts
{
	public interface IBillingClientService
	{
		System.Guid BeginRunExportJob(Principal p, BillingExportCriteria c);
		System.Threading.Tasks.Task<System.Guid> BeginRunExportJobAsync(Principal p, BillingExportCriteria c);

		System.Guid GetBillingBrowserView(Principal p);
		System.Threading.Tasks.Task<System.Guid> GetBillingBrowserViewAsync(Principal p);

		System.Guid GetBillingBrowserList(Principal p);
		System.Threading.Tasks.Task<System.Guid> GetBillingBrowserListAsync(Principal p);

		/// <summary>
		/// entryType and rsTypeId are raw bytes, not enum values; the List variant below takes the
		/// same three identifiers.
		/// </summary>
		System.Guid GetRateSheetView(Principal p, System.Guid rateSheetId, byte entryType, byte rsTypeId);
		System.Threading.Tasks.Task<System.Guid> GetRateSheetViewAsync(Principal p, System.Guid rateSheetId, byte entryType, byte rsTypeId);

		System.Guid GetRateSheetList(Principal p, System.Guid rateSheetId, byte entryType, byte rsTypeId);
		System.Threading.Tasks.Task<System.Guid> GetRateSheetListAsync(Principal p, System.Guid rateSheetId, byte entryType, byte rsTypeId);

		byte[] GetRateSheetExcelSpreadSheet(Principal p, string fileName, RateSheetTemplateVersion? version); // optional version argument for backwards compatibiltiy
		System.Threading.Tasks.Task<byte[]> GetRateSheetExcelSpreadSheetAsync(Principal p, string fileName, RateSheetTemplateVersion? version);

		/// <summary>
		/// The sort key and its direction are given separately for the job cost section and the
		/// billing section.
		/// </summary>
		System.Guid BeginPublishRateSheetToExcel(Principal p, System.Guid rateSheetId, string jobCostSortKey, bool jobCostSortAscending, string billingSortKey, bool billingSortAscending);
		System.Threading.Tasks.Task<System.Guid> BeginPublishRateSheetToExcelAsync(Principal p, System.Guid rateSheetId, string jobCostSortKey, bool jobCostSortAscending, string billingSortKey, bool billingSortAscending);

		/// <summary>
		/// The workbook is passed as a base64 string, so file bytes must be encoded before the
		/// call.
		/// </summary>
		System.Guid BeginImportRateSheetFromExcel(Principal p, System.Guid rateSheetId, string importWorkbookBase64);
		System.Threading.Tasks.Task<System.Guid> BeginImportRateSheetFromExcelAsync(Principal p, System.Guid rateSheetId, string importWorkbookBase64);
	}

	/// <summary>
	/// Values start at 1, so the default value 0 names no member; pass null to omit the version.
	/// </summary>
	public enum RateSheetTemplateVersion
	{
		Original = 1,
		Version20190516 = 2
	}
}
