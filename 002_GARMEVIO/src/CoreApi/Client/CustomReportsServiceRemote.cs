/*
 * Exposes the custom-report operations of ICustomReportsService through ApiClientBase. Each method
 * fills a container from GetContents with AppendContent under keys that repeat its parameter
 * names. It then sends the container with an operation name and the flag true through the blocking
 * or awaitable send method of the base class. Reads go through SendRequest<T>, writes through the
 * non-generic SendRequest, and tabular results through SendRequestReturnDataTable. Operation names
 * usually equal the C# method name, but the second BeginRun overload is sent as
 * "SettingsBeginRun". Apart from ValidateFormula, every method sends the principal first under
 * "p". ServiceName, set in the constructor, is the only state this class sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading.Tasks;

using GARMEVIO.CustomReports.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
	public class CustomReportsServiceRemote : ApiClientBase, ICustomReportsService
	{
		/// <summary>
		/// Assigning ServiceName in the constructor ensures every request below is sent with
		/// "CustomReportsService" by way of the base class.
		/// </summary>
		public CustomReportsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
		{
			ServiceName = "CustomReportsService";
		}

		/// <summary>
		/// Sends the principal alone and returns the reply as a list of ReportTemplateDto.
		/// </summary>
		public List<ReportTemplateDto> GetReportTemplates(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "GetReportTemplates";
			return SendRequest<List<ReportTemplateDto>>(method, data, true);
		}
		
		public async Task<List<ReportTemplateDto>> GetReportTemplatesAsync(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "GetReportTemplates";
			return await SendRequestAsync<List<ReportTemplateDto>>(method, data, true);
		}

		/// <summary>
		/// ListCustomReports and GetAllCustomReports send identical content and expect the same
		/// list type; they differ only in the operation name string.
		/// </summary>
		public List<CustomReportViewDto> ListCustomReports(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "ListCustomReports";
			return SendRequest<List<CustomReportViewDto>>(method, data, true);
		}
		
		public async Task<List<CustomReportViewDto>> ListCustomReportsAsync(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "ListCustomReports";
			return await SendRequestAsync<List<CustomReportViewDto>>(method, data, true);
		}

		/// <summary>
		/// Returns a single CustomReportViewDto rather than a list; reportId is a value type, so
		/// Guid.Empty would be sent as is.
		/// </summary>
		public CustomReportViewDto GetCustomReport(Principal p, Guid reportId)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "reportId", reportId);

			var method = "GetCustomReport";
			return SendRequest<CustomReportViewDto>(method, data, true);
		}
		
		public async Task<CustomReportViewDto> GetCustomReportAsync(Principal p, Guid reportId)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "reportId", reportId);

			var method = "GetCustomReport";
			return await SendRequestAsync<CustomReportViewDto>(method, data, true);
		}

		/// <summary>
		/// The operation is sent as plain "Delete", so the report-specific meaning comes only from
		/// ServiceName plus the "reportId" key.
		/// </summary>
		public void Delete(Principal p, Guid reportId)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "reportId", reportId);

			var method = "Delete";
			SendRequest(method, data, true);
		}
		
		public async Task DeleteAsync(Principal p, Guid reportId)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "reportId", reportId);

			var method = "Delete";
			await SendRequestAsync(method, data, true);
		}

		public List<CustomReportViewDto> GetAllCustomReports(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "GetAllCustomReports";
			return SendRequest<List<CustomReportViewDto>>(method, data, true);
		}
		
		public async Task<List<CustomReportViewDto>> GetAllCustomReportsAsync(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "GetAllCustomReports";
			return await SendRequestAsync<List<CustomReportViewDto>>(method, data, true);
		}

		/// <summary>
		/// A write with no return value: the report travels under "report" and nothing from the
		/// reply is read.
		/// </summary>
		public void Save(Principal p, CustomReportDto report)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);

			var method = "Save";
			SendRequest(method, data, true);
		}
		
		public async Task SaveAsync(Principal p, CustomReportDto report)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);

			var method = "Save";
			await SendRequestAsync(method, data, true);
		}

		/// <summary>
		/// page and pageSize are nullable and are appended even when null, so the receiving side
		/// sees both keys on every call; the result is the Guid read from the reply.
		/// </summary>
		public Guid BeginRun(Principal p, CustomReportDto report, int? page, int? pageSize)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "page", page);
			AppendContent(data, "pageSize", pageSize);

			var method = "BeginRun";
			return SendRequest<Guid>(method, data, true);
		}
		
		public async Task<Guid> BeginRunAsync(Principal p, CustomReportDto report, int? page, int? pageSize)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "page", page);
			AppendContent(data, "pageSize", pageSize);

			var method = "BeginRun";
			return await SendRequestAsync<Guid>(method, data, true);
		}

		/// <summary>
		/// This overload shares the C# name BeginRun but is sent as "SettingsBeginRun"; the
		/// overloads carry different keys ("settings" instead of "page"/"pageSize"), so each needs
		/// its own operation name.
		/// </summary>
		public Guid BeginRun(Principal p, CustomReportDto report, ExecutionSettings settings)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "settings", settings);

			var method = "SettingsBeginRun";
			return SendRequest<Guid>(method, data, true);
		}
		
		public async Task<Guid> BeginRunAsync(Principal p, CustomReportDto report, ExecutionSettings settings)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "settings", settings);

			var method = "SettingsBeginRun";
			return await SendRequestAsync<Guid>(method, data, true);
		}

		/// <summary>
		/// Sends the same three keys as the settings overload of BeginRun; only the operation name
		/// "BeginRunExportExcel" separates the two requests.
		/// </summary>
		public Guid BeginRunExportExcel(Principal p, CustomReportDto report, ExecutionSettings settings)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "settings", settings);

			var method = "BeginRunExportExcel";
			return SendRequest<Guid>(method, data, true);
		}
		
		public async Task<Guid> BeginRunExportExcelAsync(Principal p, CustomReportDto report, ExecutionSettings settings)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "settings", settings);

			var method = "BeginRunExportExcel";
			return await SendRequestAsync<Guid>(method, data, true);
		}

		/// <summary>
		/// The column name is sent as given, and the boolean in the reply is returned directly;
		/// nothing in this class checks the name.
		/// </summary>
		public bool IsUserIdColumn(Principal p, string columnName)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "columnName", columnName);

			var method = "IsUserIdColumn";
			return SendRequest<bool>(method, data, true);
		}
		
		public async Task<bool> IsUserIdColumnAsync(Principal p, string columnName)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "columnName", columnName);

			var method = "IsUserIdColumn";
			return await SendRequestAsync<bool>(method, data, true);
		}

		/// <summary>
		/// This method passes seven values, including a CultureInfo object and two flags, under
		/// their parameter names, and returns the reply as HtmlAndRowCountInfo. The nullable paging
		/// values are appended even when null.
		/// </summary>
		public HtmlAndRowCountInfo RunAndReturnHtmlAndRowCount(Principal p, CustomReportDto report, int? page, int? pageSize, CultureInfo culture, bool inlineStyle, bool isPreview)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "page", page);
			AppendContent(data, "pageSize", pageSize);
			AppendContent(data, "culture", culture);
			AppendContent(data, "inlineStyle", inlineStyle);
			AppendContent(data, "isPreview", isPreview);

			var method = "RunAndReturnHtmlAndRowCount";
			return SendRequest<HtmlAndRowCountInfo>(method, data, true);
		}
		
		public async Task<HtmlAndRowCountInfo> RunAndReturnHtmlAndRowCountAsync(Principal p, CustomReportDto report, int? page, int? pageSize, CultureInfo culture, bool inlineStyle, bool isPreview)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "page", page);
			AppendContent(data, "pageSize", pageSize);
			AppendContent(data, "culture", culture);
			AppendContent(data, "inlineStyle", inlineStyle);
			AppendContent(data, "isPreview", isPreview);

			var method = "RunAndReturnHtmlAndRowCount";
			return await SendRequestAsync<HtmlAndRowCountInfo>(method, data, true);
		}

		/// <summary>
		/// Unlike RunAndReturnHtmlAndRowCount, it sends no page or pageSize and adds
		/// "putIntoMessageCenter". It returns a Guid read from the reply instead of the HTML
		/// result.
		/// </summary>
		public Guid BeginRunAndReturnHtmlAndRowCount(Principal p, CustomReportDto report, CultureInfo culture, bool inlineStyle, bool isPreview, bool putIntoMessageCenter)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "culture", culture);
			AppendContent(data, "inlineStyle", inlineStyle);
			AppendContent(data, "isPreview", isPreview);
			AppendContent(data, "putIntoMessageCenter", putIntoMessageCenter);

			var method = "BeginRunAndReturnHtmlAndRowCount";
			return SendRequest<Guid>(method, data, true);
		}
		
		public async Task<Guid> BeginRunAndReturnHtmlAndRowCountAsync(Principal p, CustomReportDto report, CultureInfo culture, bool inlineStyle, bool isPreview, bool putIntoMessageCenter)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "culture", culture);
			AppendContent(data, "inlineStyle", inlineStyle);
			AppendContent(data, "isPreview", isPreview);
			AppendContent(data, "putIntoMessageCenter", putIntoMessageCenter);

			var method = "BeginRunAndReturnHtmlAndRowCount";
			return await SendRequestAsync<Guid>(method, data, true);
		}

		/// <summary>
		/// Returns CustomReportDetailDto items, a different element type from the view lists
		/// returned by ListCustomReports and GetAllCustomReports.
		/// </summary>
		public List<CustomReportDetailDto> GetAllReports(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "GetAllReports";
			return SendRequest<List<CustomReportDetailDto>>(method, data, true);
		}
		
		public async Task<List<CustomReportDetailDto>> GetAllReportsAsync(Principal p)
		{
			var data = GetContents();
			AppendContent(data, "p", p);

			var method = "GetAllReports";
			return await SendRequestAsync<List<CustomReportDetailDto>>(method, data, true);
		}

		/// <summary>
		/// The result comes back through SendRequestReturnDataTable instead of
		/// SendRequest&lt;DataTable&gt;, so DataTable replies take their own path in the base
		/// class.
		/// </summary>
		public DataTable GetSelectedReportData(Principal p, CustomReportDto report, bool isPreview, bool isCustomReport)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "isPreview", isPreview);
			AppendContent(data, "isCustomReport", isCustomReport);

			var method = "GetSelectedReportData";
			return SendRequestReturnDataTable(method, data, true);
		}
		
		/// <summary>
		/// The awaitable twin uses SendRequestReturnDataTableAsync, keeping the same dedicated
		/// DataTable path as the blocking version.
		/// </summary>
		public async Task<DataTable> GetSelectedReportDataAsync(Principal p, CustomReportDto report, bool isPreview, bool isCustomReport)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "isPreview", isPreview);
			AppendContent(data, "isCustomReport", isCustomReport);

			var method = "GetSelectedReportData";
			return await SendRequestReturnDataTableAsync(method, data, true);
		}

		/// <summary>
		/// The only method here that sends no principal: the content holds just "filters" and
		/// "expression", and the reply is read as a bool.
		/// </summary>
		public bool ValidateFormula(List<string> filters, string expression)
		{
			var data = GetContents();
			AppendContent(data, "filters", filters);
			AppendContent(data, "expression", expression);

			var method = "ValidateFormula";
			return SendRequest<bool>(method, data, true);
		}
		
		/// <summary>
		/// Matches ValidateFormula exactly, still without a "p" entry, so the two stay
		/// interchangeable.
		/// </summary>
		public async Task<bool> ValidateFormulaAsync(List<string> filters, string expression)
		{
			var data = GetContents();
			AppendContent(data, "filters", filters);
			AppendContent(data, "expression", expression);

			var method = "ValidateFormula";
			return await SendRequestAsync<bool>(method, data, true);
		}

		/// <summary>
		/// Sends the same report-and-settings content as the settings overload of BeginRun but
		/// under its own operation name, and returns the Guid from the reply.
		/// </summary>
		public Guid CustomDashboardElementServiceRefresh(Principal p, CustomReportDto report, ExecutionSettings settings)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "settings", settings);

			var method = "CustomDashboardElementServiceRefresh";
			return SendRequest<Guid>(method, data, true);
		}
		
		/// <summary>
		/// Awaitable twin of CustomDashboardElementServiceRefresh, with identical keys, order and
		/// operation name.
		/// </summary>
		public async Task<Guid> CustomDashboardElementServiceRefreshAsync(Principal p, CustomReportDto report, ExecutionSettings settings)
		{
			var data = GetContents();
			AppendContent(data, "p", p);
			AppendContent(data, "report", report);
			AppendContent(data, "settings", settings);

			var method = "CustomDashboardElementServiceRefresh";
			return await SendRequestAsync<Guid>(method, data, true);
		}
	}
}
