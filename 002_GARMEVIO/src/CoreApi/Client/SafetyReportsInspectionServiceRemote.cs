#pragma warning disable 0108

using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using Newtonsoft.Json;
using GARMEVIO.SafetyPlan.Contracts;
using EHSReports = GARMEVIO.SafetyPlan.Contracts.EHSReports;

namespace GARMEVIO.CoreApi.Client
{
	/// <summary>
	/// Each interface member is answered only by what the inherited send methods return; nothing is
	/// computed, checked or cached in this class.
	/// </summary>
	public class SafetyReportsInspectionServiceRemote : ApiClientBase, ISafetyReportsInspectionService
	{
		/// <summary>
		/// The URL and token go straight to the base class; this class keeps no copy of either.
		/// </summary>
		public SafetyReportsInspectionServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
		{
			// This is assigned in the body, so it takes effect after the base constructor has run;
			// every method below runs later on the same instance and sees this value.
			this.ServiceName = "SafetyReportsInspectionService";
		}

		/// <summary>
		/// Sends only the principal, under the key "p", and returns whatever SendRequest yields for
		/// the List&lt;InspectionCheckListDto&gt; type argument.
		/// </summary>
		public List<InspectionCheckListDto> GetInspectionCheckList(Principal p)
		{
			// Each method starts from its own GetContents call and fills it before sending; this
			// class never stores the content object in a field.
			var queryContent = GetContents();
			// nameof(p) yields the literal "p", so renaming this parameter changes the key the
			// request carries.
			this.AppendContent(queryContent, nameof(p), p);
			// The operation name is a string literal, not nameof, so renaming the C# method leaves
			// the request unchanged; the async twin below sends the same string.
			var methodName = "GetInspectionCheckList";
			return this.SendRequest<List<InspectionCheckListDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Async twin of GetInspectionCheckList, with the same key, name and flag, awaited instead
		/// of returned directly.
		/// </summary>
		public async Task<List<InspectionCheckListDto>> GetInspectionCheckListAsync(Principal p)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			var methodName = "GetInspectionCheckList";
			return await this.SendRequestAsync<List<InspectionCheckListDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Four arguments are appended in parameter order, and the untyped SendRequest is used, so
		/// no reply value reaches the caller.
		/// </summary>
		public void SaveSafetyInspection(Principal p, SafetyPlanInspectionDto inspection, FrequencyDto frequency, List<SafetyPlanInspectionUserXRef> inspectionUsers)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(inspection), inspection);
			this.AppendContent(queryContent, nameof(frequency), frequency);
			// The whole list is appended as one value under "inspectionUsers", not one entry per
			// user; an empty or null list is passed along as given.
			this.AppendContent(queryContent, nameof(inspectionUsers), inspectionUsers);
			var methodName = "SaveSafetyInspection";
			SendRequest(methodName, queryContent, true);
		}

		/// <summary>
		/// Must stay in step with SaveSafetyInspection: the same four keys, in the same order,
		/// under the same operation name.
		/// </summary>
		public async Task SaveSafetyInspectionAsync(Principal p, SafetyPlanInspectionDto inspection, FrequencyDto frequency, List<SafetyPlanInspectionUserXRef> inspectionUsers)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(inspection), inspection);
			this.AppendContent(queryContent, nameof(frequency), frequency);
			this.AppendContent(queryContent, nameof(inspectionUsers), inspectionUsers);
			var methodName = "SaveSafetyInspection";
			await SendRequestAsync(methodName, queryContent, true);
		}

		/// <summary>
		/// The second key is "SafetyplanHeaderId", with its capital S taken from the parameter
		/// name, unlike the lower-case keys elsewhere. Renaming the parameter renames the key.
		/// </summary>
		public List<SafetyPlanInspectionDto> GetSafetyInspections(Principal p, Guid SafetyplanHeaderId)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(SafetyplanHeaderId), SafetyplanHeaderId);
			var methodName = "GetSafetyInspections";
			return this.SendRequest<List<SafetyPlanInspectionDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Sends the same capitalised "SafetyplanHeaderId" key as its synchronous twin.
		/// </summary>
		public async Task<List<SafetyPlanInspectionDto>> GetSafetyInspectionsAsync(Principal p, Guid SafetyplanHeaderId)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(SafetyplanHeaderId), SafetyplanHeaderId);
			var methodName = "GetSafetyInspections";
			return await this.SendRequestAsync<List<SafetyPlanInspectionDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Returns a single DTO rather than a list; what comes back for an unknown id is decided by
		/// the inherited SendRequest and the remote side, not here.
		/// </summary>
		public SafetyPlanInspectionDto GetSafetyInspection(Principal p, Guid safetyplanInspectionId)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(safetyplanInspectionId), safetyplanInspectionId);
			var methodName = "GetSafetyInspection";
			return this.SendRequest<SafetyPlanInspectionDto>(methodName, queryContent, true);
		}

		/// <summary>
		/// Async twin of GetSafetyInspection, with the same two keys and operation name.
		/// </summary>
		public async Task<SafetyPlanInspectionDto> GetSafetyInspectionAsync(Principal p, Guid safetyplanInspectionId)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(safetyplanInspectionId), safetyplanInspectionId);
			var methodName = "GetSafetyInspection";
			return await this.SendRequestAsync<SafetyPlanInspectionDto>(methodName, queryContent, true);
		}

		/// <summary>
		/// The Guid is sent under "safetyplanInspectionId" as given; no check on it is made before
		/// sending, and nothing is returned.
		/// </summary>
		public void DeleteSafetyInspection(Principal p, Guid safetyplanInspectionId)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(safetyplanInspectionId), safetyplanInspectionId);
			var methodName = "DeleteSafetyInspection";
			SendRequest(methodName, queryContent, true);
		}

		/// <summary>
		/// Async twin of DeleteSafetyInspection; the awaited task carries no result.
		/// </summary>
		public async Task DeleteSafetyInspectionAsync(Principal p, Guid safetyplanInspectionId)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(safetyplanInspectionId), safetyplanInspectionId);
			var methodName = "DeleteSafetyInspection";
			await SendRequestAsync(methodName, queryContent, true);
		}

		/// <summary>
		/// Like GetInspectionCheckList, this sends only the principal under "p"; only the operation
		/// name and the result type differ.
		/// </summary>
		public List<SafetyCompanyDto> GetSafetyCompanies(Principal p)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			var methodName = "GetSafetyCompanies";
			return this.SendRequest<List<SafetyCompanyDto>>(methodName, queryContent, true);
		}

		public async Task<List<SafetyCompanyDto>> GetSafetyCompaniesAsync(Principal p)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			var methodName = "GetSafetyCompanies";
			return await this.SendRequestAsync<List<SafetyCompanyDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// This pair names its parameter principal, so the key sent is "principal" rather than the
		/// "p" used by most methods here.
		/// </summary>
		public List<SafetyPlanInspectionUserXRef> GetInspectionUsersXRef(Principal principal, Guid safetyplanInspectionId)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(principal), principal);
			this.AppendContent(queryContent, nameof(safetyplanInspectionId), safetyplanInspectionId);
			var methodName = "GetInspectionUsersXRef";
			return this.SendRequest<List<SafetyPlanInspectionUserXRef>>(methodName, queryContent, true);
		}

		public async Task<List<SafetyPlanInspectionUserXRef>> GetInspectionUsersXRefAsync(Principal principal, Guid safetyplanInspectionId)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(principal), principal);
			this.AppendContent(queryContent, nameof(safetyplanInspectionId), safetyplanInspectionId);
			var methodName = "GetInspectionUsersXRef";
			return await this.SendRequestAsync<List<SafetyPlanInspectionUserXRef>>(methodName, queryContent, true);
		}

		/// <summary>
		/// The operation name literal repeats the method name exactly, spelling included, and
		/// SendRequest&lt;bool&gt; supplies the answer. Both the inspection and the principal are
		/// sent whole, not just the name.
		/// </summary>
		public bool CheckInspecionNameExist(Principal principal, SafetyPlanInspectionDto inspection)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(principal), principal);
			this.AppendContent(queryContent, nameof(inspection), inspection);
			var methodName = "CheckInspecionNameExist";
			return this.SendRequest<bool>(methodName, queryContent, true);
		}

		/// <summary>
		/// Async twin that sends the same literal, so the spelling must match in both places.
		/// </summary>
		public async Task<bool> CheckInspecionNameExistAsync(Principal principal, SafetyPlanInspectionDto inspection)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(principal), principal);
			this.AppendContent(queryContent, nameof(inspection), inspection);
			var methodName = "CheckInspecionNameExist";
			return await this.SendRequestAsync<bool>(methodName, queryContent, true);
		}

		/// <summary>
		/// Principal-only request, like GetSafetyCompanies, returning a list of SafetyUserDto.
		/// </summary>
		public List<SafetyUserDto> GetSafetyInspectionSubUsers(Principal p)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			var methodName = "GetSafetyInspectionSubUsers";
			return this.SendRequest<List<SafetyUserDto>>(methodName, queryContent, true);
		}

		public async Task<List<SafetyUserDto>> GetSafetyInspectionSubUsersAsync(Principal p)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			var methodName = "GetSafetyInspectionSubUsers";
			return await this.SendRequestAsync<List<SafetyUserDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Sends only the inspection, without the frequency or user list that SaveSafetyInspection
		/// adds, under the separate operation name "SaveInspection".
		/// </summary>
		public void SaveInspection(Principal p, SafetyPlanInspectionDto inspection)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(inspection), inspection);
			var methodName = "SaveInspection";
			SendRequest(methodName, queryContent, true);
		}

		/// <summary>
		/// Async twin of SaveInspection with the same two keys.
		/// </summary>
		public async Task SaveInspectionAsync(Principal p, SafetyPlanInspectionDto inspection)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(inspection), inspection);
			var methodName = "SaveInspection";
			await SendRequestAsync(methodName, queryContent, true);
		}

		/// <summary>
		/// The report type and both dates travel as strings; this method neither parses nor
		/// compares them, so a start date after the end date is sent unchanged.
		/// </summary>
		public List<CorrectiveActionTrackingReportDto> GetCorrectiveActionTrackingReport(Principal p, string reportType, string startDate, string endDate)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(reportType), reportType);
			this.AppendContent(queryContent, nameof(startDate), startDate);
			this.AppendContent(queryContent, nameof(endDate), endDate);
			var methodName = "GetCorrectiveActionTrackingReport";
			return this.SendRequest<List<CorrectiveActionTrackingReportDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Async twin, appending the same four values in the same order.
		/// </summary>
		public async Task<List<CorrectiveActionTrackingReportDto>> GetCorrectiveActionTrackingReportAsync(Principal p, string reportType, string startDate, string endDate)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(reportType), reportType);
			this.AppendContent(queryContent, nameof(startDate), startDate);
			this.AppendContent(queryContent, nameof(endDate), endDate);
			var methodName = "GetCorrectiveActionTrackingReport";
			return await this.SendRequestAsync<List<CorrectiveActionTrackingReportDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Thirteen values are appended in parameter order, ints included. A zero userId,
		/// userGroupId or companyGroupsId is sent as zero, because nothing here drops or defaults a
		/// filter.
		/// </summary>
		public List<EHSReports.InspectorActivityReportDto> GetInspectorActivityReport(Principal p, string reportType, string startDate, string endDate, int userId, int userGroupId, string checklist, int companyGroupsId, string contactName, string generalContractor, string division, string locationDescription, string userStatus)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(reportType), reportType);
			this.AppendContent(queryContent, nameof(startDate), startDate);
			this.AppendContent(queryContent, nameof(endDate), endDate);
			this.AppendContent(queryContent, nameof(userId), userId);
			this.AppendContent(queryContent, nameof(userGroupId), userGroupId);
			this.AppendContent(queryContent, nameof(checklist), checklist);
			this.AppendContent(queryContent, nameof(companyGroupsId), companyGroupsId);
			this.AppendContent(queryContent, nameof(contactName), contactName);
			this.AppendContent(queryContent, nameof(generalContractor), generalContractor);
			this.AppendContent(queryContent, nameof(division), division);
			this.AppendContent(queryContent, nameof(locationDescription), locationDescription);
			this.AppendContent(queryContent, nameof(userStatus), userStatus);
			var methodName = "GetInspectorActivityReport";
			// The result type is reached through the EHSReports alias, which names the
			// GARMEVIO.SafetyPlan.Contracts.EHSReports namespace.
			return this.SendRequest<List<EHSReports.InspectorActivityReportDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Async twin of GetInspectorActivityReport; it must keep all thirteen keys and their order
		/// identical.
		/// </summary>
		public async Task<List<EHSReports.InspectorActivityReportDto>> GetInspectorActivityReportAsync(Principal p, string reportType, string startDate, string endDate, int userId, int userGroupId, string checklist, int companyGroupsId, string contactName, string generalContractor, string division, string locationDescription, string userStatus)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(reportType), reportType);
			this.AppendContent(queryContent, nameof(startDate), startDate);
			this.AppendContent(queryContent, nameof(endDate), endDate);
			this.AppendContent(queryContent, nameof(userId), userId);
			this.AppendContent(queryContent, nameof(userGroupId), userGroupId);
			this.AppendContent(queryContent, nameof(checklist), checklist);
			this.AppendContent(queryContent, nameof(companyGroupsId), companyGroupsId);
			this.AppendContent(queryContent, nameof(contactName), contactName);
			this.AppendContent(queryContent, nameof(generalContractor), generalContractor);
			this.AppendContent(queryContent, nameof(division), division);
			this.AppendContent(queryContent, nameof(locationDescription), locationDescription);
			this.AppendContent(queryContent, nameof(userStatus), userStatus);
			var methodName = "GetInspectorActivityReport";
			return await this.SendRequestAsync<List<EHSReports.InspectorActivityReportDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Takes the same thirteen filters as GetInspectorActivityReport but sends them under a
		/// different operation name and expects InspectionActivityReportDto, which is named without
		/// the alias.
		/// </summary>
		public List<InspectionActivityReportDto> GetInspectionActivityReport(Principal p, string reportType, string startDate, string endDate, int userId, int userGroupId, string checklist, int companyGroupsId, string contactName, string generalContractor, string division, string locationDescription, string userStatus)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(reportType), reportType);
			this.AppendContent(queryContent, nameof(startDate), startDate);
			this.AppendContent(queryContent, nameof(endDate), endDate);
			this.AppendContent(queryContent, nameof(userId), userId);
			this.AppendContent(queryContent, nameof(userGroupId), userGroupId);
			this.AppendContent(queryContent, nameof(checklist), checklist);
			this.AppendContent(queryContent, nameof(companyGroupsId), companyGroupsId);
			this.AppendContent(queryContent, nameof(contactName), contactName);
			this.AppendContent(queryContent, nameof(generalContractor), generalContractor);
			this.AppendContent(queryContent, nameof(division), division);
			this.AppendContent(queryContent, nameof(locationDescription), locationDescription);
			this.AppendContent(queryContent, nameof(userStatus), userStatus);
			var methodName = "GetInspectionActivityReport";
			return this.SendRequest<List<InspectionActivityReportDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Async twin of GetInspectionActivityReport, with the same thirteen keys and the same
		/// operation name.
		/// </summary>
		public async Task<List<InspectionActivityReportDto>> GetInspectionActivityReportAsync(Principal p, string reportType, string startDate, string endDate, int userId, int userGroupId, string checklist, int companyGroupsId, string contactName, string generalContractor, string division, string locationDescription, string userStatus)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(reportType), reportType);
			this.AppendContent(queryContent, nameof(startDate), startDate);
			this.AppendContent(queryContent, nameof(endDate), endDate);
			this.AppendContent(queryContent, nameof(userId), userId);
			this.AppendContent(queryContent, nameof(userGroupId), userGroupId);
			this.AppendContent(queryContent, nameof(checklist), checklist);
			this.AppendContent(queryContent, nameof(companyGroupsId), companyGroupsId);
			this.AppendContent(queryContent, nameof(contactName), contactName);
			this.AppendContent(queryContent, nameof(generalContractor), generalContractor);
			this.AppendContent(queryContent, nameof(division), division);
			this.AppendContent(queryContent, nameof(locationDescription), locationDescription);
			this.AppendContent(queryContent, nameof(userStatus), userStatus);
			var methodName = "GetInspectionActivityReport";
			return await this.SendRequestAsync<List<InspectionActivityReportDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Has the same four-value shape as GetCorrectiveActionTrackingReport; only the operation
		/// name and the result type differ.
		/// </summary>
		public List<ResponsiblePartyDetailDto> GetResponsiblePartyDetailReport(Principal p, string reportType, string startDate, string endDate)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(reportType), reportType);
			this.AppendContent(queryContent, nameof(startDate), startDate);
			this.AppendContent(queryContent, nameof(endDate), endDate);
			var methodName = "GetResponsiblePartyDetailReport";
			return this.SendRequest<List<ResponsiblePartyDetailDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Async twin of GetResponsiblePartyDetailReport.
		/// </summary>
		public async Task<List<ResponsiblePartyDetailDto>> GetResponsiblePartyDetailReportAsync(Principal p, string reportType, string startDate, string endDate)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(reportType), reportType);
			this.AppendContent(queryContent, nameof(startDate), startDate);
			this.AppendContent(queryContent, nameof(endDate), endDate);
			var methodName = "GetResponsiblePartyDetailReport";
			return await this.SendRequestAsync<List<ResponsiblePartyDetailDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Four-value report request whose DTO is reached through the EHSReports alias, like the
		/// inspector activity report.
		/// </summary>
		public List<EHSReports.InspectionDetailReportDto> GetInspectionDetailReport(Principal p, string reportType, string startDate, string endDate)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(reportType), reportType);
			this.AppendContent(queryContent, nameof(startDate), startDate);
			this.AppendContent(queryContent, nameof(endDate), endDate);
			var methodName = "GetInspectionDetailReport";
			return this.SendRequest<List<EHSReports.InspectionDetailReportDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Async twin of GetInspectionDetailReport, using the same aliased result type.
		/// </summary>
		public async Task<List<EHSReports.InspectionDetailReportDto>> GetInspectionDetailReportAsync(Principal p, string reportType, string startDate, string endDate)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(reportType), reportType);
			this.AppendContent(queryContent, nameof(startDate), startDate);
			this.AppendContent(queryContent, nameof(endDate), endDate);
			var methodName = "GetInspectionDetailReport";
			return await this.SendRequestAsync<List<EHSReports.InspectionDetailReportDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Another four-value report request; the dates are forwarded as raw strings, as in the
		/// other reports.
		/// </summary>
		public List<SafetyObservationReportDto> GetSafetyObservationReport(Principal p, string reportType, string startDate, string endDate)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(reportType), reportType);
			this.AppendContent(queryContent, nameof(startDate), startDate);
			this.AppendContent(queryContent, nameof(endDate), endDate);
			var methodName = "GetSafetyObservationReport";
			return this.SendRequest<List<SafetyObservationReportDto>>(methodName, queryContent, true);
		}

		/// <summary>
		/// Async twin of GetSafetyObservationReport, sending identical keys and operation name.
		/// </summary>
		public async Task<List<SafetyObservationReportDto>> GetSafetyObservationReportAsync(Principal p, string reportType, string startDate, string endDate)
		{
			var queryContent = GetContents();
			this.AppendContent(queryContent, nameof(p), p);
			this.AppendContent(queryContent, nameof(reportType), reportType);
			this.AppendContent(queryContent, nameof(startDate), startDate);
			this.AppendContent(queryContent, nameof(endDate), endDate);
			var methodName = "GetSafetyObservationReport";
			return await this.SendRequestAsync<List<SafetyObservationReportDto>>(methodName, queryContent, true);
		}
	}
}
