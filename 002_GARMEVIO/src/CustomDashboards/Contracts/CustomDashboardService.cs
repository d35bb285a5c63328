/*
 * Declares two caller-scoped contracts: one for custom dashboards, covering save, load, copy and
 * delete, chart-type and page catalogs, page assignments and dashboard jobs, and one for dashboard
 * folders. Each operation has a blocking form and a Task-returning twin with matching parameters.
 * Every member except the two catalog lookups takes a Principal first.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CustomDashboards.Contracts
{
	public interface ICustomDashboardsService
	{
		void Save(Principal p, CustomDashboardDto dashboard);

		Task SaveAsync(Principal p, CustomDashboardDto dashboard);

		CustomDashboardViewDto GetCustomDashboard(Principal p, Guid dashboardId);

		Task<CustomDashboardViewDto> GetCustomDashboardAsync(Principal p, Guid dashboardId);

		List<CustomDashboardViewDto> GetAllCustomDashboards(Principal p);

		Task<List<CustomDashboardViewDto>> GetAllCustomDashboardsAsync(Principal p);

		void DeleteCustomDashboard(Principal p, Guid dashboardId);

		Task DeleteCustomDashboardAsync(Principal p, Guid dashboardId);

		/// <summary>
		/// Takes no Principal, unlike most of the interface, so nothing about the caller reaches
		/// this lookup or the page lookup below.
		/// </summary>
		List<CustomDashboardChartTypesDto> GetCustomDashboardChartTypes();

		Task<List<CustomDashboardChartTypesDto>> GetCustomDashboardChartTypesAsync();

		List<CustomDashboardPagesDto> GetCustomDashboardPages();

		Task<List<CustomDashboardPagesDto>> GetCustomDashboardPagesAsync();

		/// <summary>
		/// Takes a list of cross-reference DTOs, so several dashboard-to-page assignments go in one
		/// call. GetAssignedDashboardXref reads them back in the same DTO shape.
		/// </summary>
		void AssignCustomDashboardToPage(Principal p, List<CustomDashboardPageXrefDto> dashboard);

		Task AssignCustomDashboardToPageAsync(Principal p, List<CustomDashboardPageXrefDto> dashboard);

		List<CustomDashboardPageXrefDto> GetAssignedDashboardXref(Principal p);

		Task<List<CustomDashboardPageXrefDto>> GetAssignedDashboardXrefAsync(Principal p);

		void CopyDashboard(Principal p, CustomDashboardDto customDashboardDto);

		Task CopyDashboardAsync(Principal p, CustomDashboardDto customDashboardDto);

		void SaveDashboardJobs(Principal p, DashboardJobsDto dashboardJobs);

		Task SaveDashboardJobsAsync(Principal p, DashboardJobsDto dashboardJobs);

		/// <summary>
		/// Returns a list of jobs filtered by both a dashboard element id and an entity id.
		/// </summary>
		List<DashboardJobsDto> GetDashboardJob(Principal p, Guid dashbordElementId, Guid entityId);

		Task<List<DashboardJobsDto>> GetDashboardJobAsync(Principal p, Guid dashbordElementId, Guid entityId);
	}

	/// <summary>
	/// Save takes only a folder name string, while Update takes a full folder DTO.
	/// GetAllFoldersByUser returns folder DTOs, whereas GetFoldersByUser returns view DTOs.
	/// </summary>
	public interface IDashboardFoldersService
	{
		List<CustomDashboardFolderDto> GetAllFoldersByUser(Principal p);

		Task<List<CustomDashboardFolderDto>> GetAllFoldersByUserAsync(Principal p);

		List<CustomDashboardFolderViewDto> GetFoldersByUser(Principal p);

		Task<List<CustomDashboardFolderViewDto>> GetFoldersByUserAsync(Principal p);

		void Save(Principal p, string customDashboardFolderName);

		Task SaveAsync(Principal p, string customDashboardFolderName);

		void Update(Principal p, CustomDashboardFolderDto customDashboardFolderDto);

		Task UpdateAsync(Principal p, CustomDashboardFolderDto customDashboardFolderDto);
	}
}
