/*
 * Inspections and EHS reports are handled through blocking methods, each with a Task-returning
 * twin taking identical parameters. Inspections are saved with a FrequencyDto and a list of user
 * cross-references, read by plan header or by id, and deleted one id at a time. Every report
 * method takes the Principal, a report type and start and end dates as strings. Two of them add a
 * long list of filters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.SafetyPlan.Contracts.EHSReports;
using GARMEVIO.Users.Client;

namespace GARMEVIO.SafetyPlan.Contracts
{
    public interface ISafetyReportsInspectionService
    {
        List<InspectionCheckListDto> GetInspectionCheckList(Principal p);
        Task<List<InspectionCheckListDto>> GetInspectionCheckListAsync(Principal p);

        /// <summary>
        /// Saves an inspection with its frequency and its SafetyPlanInspectionUserXRef list in one
        /// call; SaveInspection further down takes only the inspection.
        /// </summary>
        void SaveSafetyInspection(Principal p, SafetyPlanInspectionDto inspection, FrequencyDto frequency, List<SafetyPlanInspectionUserXRef> inspectionUsers);
        Task SaveSafetyInspectionAsync(Principal p, SafetyPlanInspectionDto inspection, FrequencyDto frequency, List<SafetyPlanInspectionUserXRef> inspectionUsers);

        List<SafetyPlanInspectionDto> GetSafetyInspections(Principal p, Guid SafetyplanHeaderId);
        Task<List<SafetyPlanInspectionDto>> GetSafetyInspectionsAsync(Principal p, Guid SafetyplanHeaderId);

        SafetyPlanInspectionDto GetSafetyInspection(Principal p, Guid safetyplanInspectionId);
        Task<SafetyPlanInspectionDto> GetSafetyInspectionAsync(Principal p, Guid safetyplanInspectionId);

        /// <summary>
        /// Inspection deletion takes a single id, while the other plan services take a list or an
        /// array.
        /// </summary>
        void DeleteSafetyInspection(Principal p, Guid safetyplanInspectionId);
        Task DeleteSafetyInspectionAsync(Principal p, Guid safetyplanInspectionId);

        List<SafetyCompanyDto> GetSafetyCompanies(Principal p);
        Task<List<SafetyCompanyDto>> GetSafetyCompaniesAsync(Principal p);

        List<SafetyPlanInspectionUserXRef> GetInspectionUsersXRef(Principal principal, Guid safetyplanInspectionId);
        Task<List<SafetyPlanInspectionUserXRef>> GetInspectionUsersXRefAsync(Principal principal, Guid safetyplanInspectionId);

        /// <summary>
        /// Takes the whole inspection DTO rather than a name string and returns a bool.
        /// </summary>
        bool CheckInspecionNameExist(Principal principal, SafetyPlanInspectionDto inspection);
        Task<bool> CheckInspecionNameExistAsync(Principal principal, SafetyPlanInspectionDto inspection);

        List<SafetyUserDto> GetSafetyInspectionSubUsers(Principal p);
        Task<List<SafetyUserDto>> GetSafetyInspectionSubUsersAsync(Principal p);

        void SaveInspection(Principal p, SafetyPlanInspectionDto inspection);
        Task SaveInspectionAsync(Principal p, SafetyPlanInspectionDto inspection);

        /// <summary>
        /// Dates arrive as strings, so their expected format is fixed by the implementation, not by
        /// the type system.
        /// </summary>
        List<CorrectiveActionTrackingReportDto> GetCorrectiveActionTrackingReport(Principal p, string reportType, string startDate, string endDate);
        Task<List<CorrectiveActionTrackingReportDto>> GetCorrectiveActionTrackingReportAsync(Principal p, string reportType, string startDate, string endDate);

        /// <summary>
        /// Besides the date range, takes int filters for user, user group and company groups. It
        /// also takes string filters for checklist, contact name, general contractor, division,
        /// location and user status. With so many parameters of the same type in a row, arguments
        /// placed in the wrong order still compile.
        /// </summary>
        List<InspectorActivityReportDto> GetInspectorActivityReport(Principal p, string reportType, string startDate,
            string endDate, int userId, int userGroupId, string checklist, int companyGroupsId,
            string contactName, string generalContractor, string division, string locationDescription,
            string userStatus);
        Task<List<InspectorActivityReportDto>> GetInspectorActivityReportAsync(Principal p, string reportType, string startDate,
            string endDate, int userId, int userGroupId, string checklist, int companyGroupsId,
            string contactName, string generalContractor,
            string division, string locationDescription, string userStatus);

        /// <summary>
        /// Takes exactly the same parameters in the same order as GetInspectorActivityReport but
        /// returns InspectionActivityReportDto rows.
        /// </summary>
        List<InspectionActivityReportDto> GetInspectionActivityReport(Principal p, string reportType, string startDate,
            string endDate, int userId, int userGroupId, string checklist, int companyGroupsId,
            string contactName, string generalContractor, string division,
            string locationDescription, string userStatus);
        Task<List<InspectionActivityReportDto>> GetInspectionActivityReportAsync(Principal p, string reportType, string startDate,
            string endDate, int userId, int userGroupId, string checklist, int companyGroupsId,
            string contactName, string generalContractor, string division,
            string locationDescription, string userStatus);

        /// <summary>
        /// Takes only the report type and date range, with no extra filters.
        /// </summary>
        List<ResponsiblePartyDetailDto> GetResponsiblePartyDetailReport(Principal p, string reportType, string startDate,
            string endDate);
        Task<List<ResponsiblePartyDetailDto>> GetResponsiblePartyDetailReportAsync(Principal p, string reportType, string startDate,
            string endDate);

        List<InspectionDetailReportDto> GetInspectionDetailReport(Principal p, string reportType, string startDate, string endDate);
        Task<List<InspectionDetailReportDto>> GetInspectionDetailReportAsync(Principal p, string reportType, string startDate, string endDate);
        List<SafetyObservationReportDto> GetSafetyObservationReport(Principal p, string reportType, string startDate, string endDate);
        Task<List<SafetyObservationReportDto>> GetSafetyObservationReportAsync(Principal p, string reportType, string startDate, string endDate);
    }
}
