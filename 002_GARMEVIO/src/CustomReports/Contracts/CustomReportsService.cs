/*
 * Declares the contracts for custom reports and the enums their filters and outputs use.
 * ICustomReportsService covers templates, listing, saving and deleting reports, and running them
 * either directly, returning HTML with a row count or a DataTable, or through Begin methods that
 * return a Guid. The other three interfaces handle report folders, the users attached to a folder,
 * and scheduled reports. Each operation has a blocking form and a Task-returning twin.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using System.Globalization;

namespace GARMEVIO.CustomReports.Contracts
{
	public interface ICustomReportsService
	{
		List<ReportTemplateDto> GetReportTemplates(Principal p);

		Task<List<ReportTemplateDto>> GetReportTemplatesAsync(Principal p);

		List<CustomReportViewDto> ListCustomReports(Principal p);

		Task<List<CustomReportViewDto>> ListCustomReportsAsync(Principal p);

		CustomReportViewDto GetCustomReport(Principal p, Guid reportId);
		Task<CustomReportViewDto> GetCustomReportAsync(Principal p, Guid reportId);

		void Delete(Principal p, Guid reportId);
		Task DeleteAsync(Principal p, Guid reportId);

		List<CustomReportViewDto> GetAllCustomReports(Principal p);

		Task<List<CustomReportViewDto>> GetAllCustomReportsAsync(Principal p);

		void Save(Principal p, CustomReportDto report);

		Task SaveAsync(Principal p, CustomReportDto report);

		/// <summary>
		/// Both BeginRun overloads return a Guid rather than report data. This one takes nullable
		/// page and pageSize, and the next one takes an ExecutionSettings object instead.
		/// </summary>
		Guid BeginRun(Principal p, CustomReportDto report, int? page, int? pageSize);

		Task<Guid> BeginRunAsync(Principal p, CustomReportDto report, int? page, int? pageSize);

		Guid BeginRun(Principal p, CustomReportDto report, ExecutionSettings settings);

		Task<Guid> BeginRunAsync(Principal p, CustomReportDto report, ExecutionSettings settings);

		/// <summary>
		/// Takes the same inputs as the ExecutionSettings overload of BeginRun and also returns a
		/// Guid.
		/// </summary>
		Guid BeginRunExportExcel(Principal p, CustomReportDto report, ExecutionSettings settings);

		Task<Guid> BeginRunExportExcelAsync(Principal p, CustomReportDto report, ExecutionSettings settings);

		bool IsUserIdColumn(Principal p, string columnName);

		Task<bool> IsUserIdColumnAsync(Principal p, string columnName);

		/// <summary>
		/// The direct form takes paging, a CultureInfo, inlineStyle and isPreview. The Begin
		/// variant below drops paging and adds putIntoMessageCenter, returning a Guid instead of
		/// HtmlAndRowCountInfo.
		/// </summary>
		HtmlAndRowCountInfo RunAndReturnHtmlAndRowCount(Principal p, CustomReportDto report, int? page, int? pageSize, CultureInfo culture, bool inlineStyle, bool isPreview);

		Task<HtmlAndRowCountInfo> RunAndReturnHtmlAndRowCountAsync(Principal p, CustomReportDto report, int? page, int? pageSize, CultureInfo culture, bool inlineStyle, bool isPreview);

		Guid BeginRunAndReturnHtmlAndRowCount(Principal p, CustomReportDto report, CultureInfo culture, bool inlineStyle, bool isPreview, bool putIntoMessageCenter);

		Task<Guid> BeginRunAndReturnHtmlAndRowCountAsync(Principal p, CustomReportDto report, CultureInfo culture, bool inlineStyle, bool isPreview, bool putIntoMessageCenter);

		List<CustomReportDetailDto> GetAllReports(Principal p);

		Task<List<CustomReportDetailDto>> GetAllReportsAsync(Principal p);

		/// <summary>
		/// Returns a System.Data.DataTable, steered by two flags, isPreview and isCustomReport.
		/// </summary>
		DataTable GetSelectedReportData(Principal p, CustomReportDto report, bool isPreview, bool isCustomReport);

		Task<DataTable> GetSelectedReportDataAsync(Principal p, CustomReportDto report, bool isPreview, bool isCustomReport);

		/// <summary>
		/// Takes no Principal, only a list of filter strings and an expression, and answers with a
		/// bool.
		/// </summary>
		bool ValidateFormula(List<string> filters, string expression);

		Task<bool> ValidateFormulaAsync(List<string> filters, string expression);

		/// <summary>
		/// Has the same parameters and return type as the ExecutionSettings overload of BeginRun.
		/// </summary>
		Guid CustomDashboardElementServiceRefresh(Principal p, CustomReportDto report, ExecutionSettings settings);

		Task<Guid> CustomDashboardElementServiceRefreshAsync(Principal p, CustomReportDto report, ExecutionSettings settings);
	}

	/// <summary>
	/// Folder members are listed by folder id and saved one FolderUserDto at a time.
	/// </summary>
	public interface IFolderUsersService
	{
		IEnumerable<FolderUserDto> GetAllByFolder(Principal p, Guid folderId);

		Task<IEnumerable<FolderUserDto>> GetAllByFolderAsync(Principal p, Guid folderId);

		void Save(Principal p, FolderUserDto folderUserDto);

		Task SaveAsync(Principal p, FolderUserDto folderUserDto);
	}

	public interface IReportFoldersService
	{
		IEnumerable<ReportFolderDto> GetAllFoldersByUser(Principal p);

		Task<IEnumerable<ReportFolderDto>> GetAllFoldersByUserAsync(Principal p);

		IEnumerable<FolderViewDto> GetFoldersByUser(Principal p);

		Task<IEnumerable<FolderViewDto>> GetFoldersByUserAsync(Principal p);

		void Save(Principal p, string reportFolderName);

		Task SaveAsync(Principal p, string reportFolderName);

		void Update(Principal p, ReportFolderDto reportFolderDto);

		Task UpdateAsync(Principal p, ReportFolderDto reportFolderDto);
	}

	/// <summary>
	/// CreateScheduledReportDto builds and returns a DTO from an id and a ReportScheduleDto, while
	/// CreateScheduledReport takes the same schedule DTO and returns nothing. Delete takes the
	/// whole DTO rather than an id.
	/// </summary>
	public interface IScheduledReportsService
	{
		ScheduledReportDto Get(Principal p, Guid scheduledReportId);

		Task<ScheduledReportDto> GetAsync(Principal p, Guid scheduledReportId);

		ScheduledReportDto CreateScheduledReportDto(Principal p, Guid scheduledReportId, ReportScheduleDto reportScheduledDto);

		Task<ScheduledReportDto> CreateScheduledReportDtoAsync(Principal p, Guid scheduledReportId, ReportScheduleDto reportScheduledDto);

		void CreateScheduledReport(Principal p, ReportScheduleDto reportScheduledDto);

		Task CreateScheduledReportAsync(Principal p, ReportScheduleDto reportScheduledDto);

		void Save(Principal p, ScheduledReportDto scheduledReportDto);

		Task SaveAsync(Principal p, ScheduledReportDto scheduledReportDto);

		void Delete(Principal p, ScheduledReportDto scheduledReportDto);

		Task DeleteAsync(Principal p, ScheduledReportDto scheduledReportDto);

		ScheduledReportView GetScheduledReport(Principal p);

		Task<ScheduledReportView> GetScheduledReportAsync(Principal p);
	}

	/// <summary>
	/// Members have no explicit values, so they number from 0 in declaration order: Equals is 0 and
	/// IsBlank is 10. Inserting a member mid-list shifts every later number, which matters wherever
	/// these numbers are stored.
	/// </summary>
	public enum Operator
	{
		Equals,
		NotEqualTo,
		LessThan,
		GreaterThan,
		LessOrEqual,
		GreaterOrEqual,
		Contains,
		DoesNotContain,
		StartsWith,
		EndsWith,
		IsBlank
	}

	/// <summary>
	/// None is 0 and so is the default value; Guid ends the list at 9.
	/// </summary>
	public enum FilterType
	{
		None,
		Bool,
		Date,
		DateTime,
		DateRange,
		Integer,
		Decimal,
		Text,
		ValueList,
		Guid
	}

	/// <summary>
	/// Constant is 0 and therefore the default; Runtime is 1.
	/// </summary>
	public enum FilterValueType
	{
		Constant,
		Runtime
	}

	/// <summary>
	/// Pdf is 2 here but 1 in Format below, so converting between the two enums by number would not
	/// line up.
	/// </summary>
	public enum SerializationType
	{
		DataSet,
		Json,
		Pdf,
		Excel
	}

	public enum Format
	{
		Html,
		Pdf,
		Csv
	}
}
