/*
 * Declares the contract for inventory count tickets: searching and loading tickets, saving a
 * ticket with its to-count and counted line views plus the items to delete, processing counts,
 * deleting tickets or lines, and building paged summary and line views. Every operation comes as a
 * blocking method and a Task-returning twin with the same parameters, so an implementation has to
 * keep both in step. Most calls are scoped by an organization id string, while a few take a
 * Principal instead.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Stock.Contracts;
using System.Threading.Tasks;

namespace GARMEVIO.Count.Contracts
{
	public interface ICountInvService
	{

		/// <summary>
		/// isOpen, locationId and the two creation dates are nullable, so a caller can leave any of
		/// them unset. ticketIds narrows the search to given tickets, the two Like strings carry
		/// text to match against ticket number and summary, and includeDeleted widens the search to
		/// deleted tickets.
		/// </summary>
		List<CountTicketDto> SearchCountTickets(string orgId, List<Guid> ticketIds, bool? isOpen, Guid? locationId, DateTime? createdAfter, DateTime? createdBefore, string ticketNumberLike, string summaryLike, bool includeDeleted);

		Task<List<CountTicketDto>> SearchCountTicketsAsync(string orgId, List<Guid> ticketIds, bool? isOpen, Guid? locationId, DateTime? createdAfter, DateTime? createdBefore, string ticketNumberLike, string summaryLike, bool includeDeleted);

		/// <summary>
		/// Returns the CountTicketDto form looked up by organization id. GetTicket below instead
		/// takes a Principal and returns the CountTicket type itself, which is the type Save
		/// accepts.
		/// </summary>
		CountTicketDto GetCountTicket(string orgId, Guid countTicketid);

		Task<CountTicketDto> GetCountTicketAsync(string orgId, Guid countTicketid);

		CountTicket GetTicket(GARMEVIO.Users.Client.Principal p, Guid countTicketId);

		Task<CountTicket> GetTicketAsync(GARMEVIO.Users.Client.Principal p, Guid countTicketId);

		/// <summary>
		/// The ticket is saved together with its to-count views and line views in one call.
		/// Removals travel in two separate collections, one of InventoryKey values and one of line
		/// Guids. userId and userDescription identify who saved.
		/// </summary>
		void Save(string orgId, Guid userId, string userDescription, CountTicket ticket, IEnumerable<ToCountViewDto> toCountViews, IEnumerable<CountLineViewDto> lineViews, IEnumerable<InventoryKey> deletedInvKeys, IEnumerable<Guid> deletedLineIds);

		Task SaveAsync(string orgId, Guid userId, string userDescription, CountTicket ticket, IEnumerable<ToCountViewDto> toCountViews, IEnumerable<CountLineViewDto> lineViews, IEnumerable<InventoryKey> deletedInvKeys, IEnumerable<Guid> deletedLineIds);

		/// <summary>
		/// Works on a batch of CountsToProcess entries, and createdOn is nullable, so a caller may
		/// omit the date.
		/// </summary>
		void ProcessCounts(string orgId, List<CountsToProcess> views, DateTime? createdOn);

		Task ProcessCountsAsync(string orgId, List<CountsToProcess> views, DateTime? createdOn);

		void DeleteTicket(string orgId, Guid countTicketId);

		Task DeleteTicketAsync(string orgId, Guid countTicketId);

		void DeleteTickets(GARMEVIO.Users.Client.Principal p, List<Guid> countTicketIds);

		Task DeleteTicketsAsync(GARMEVIO.Users.Client.Principal p, List<Guid> countTicketIds);

		/// <summary>
		/// Lines are chosen by ticket id plus an inventory key hash string rather than by line ids,
		/// and the call hands back an int.
		/// </summary>
		int DeleteLines(string orgId, Guid countTicketId, string inventoryKeyHash);

		Task<int> DeleteLinesAsync(string orgId, Guid countTicketId, string inventoryKeyHash);

		/// <summary>
		/// This overload is scoped to one ticket and requires page and pageSize. The overload below
		/// works across category and location instead, with nullable paging and flags for
		/// processed, deleted and closed tickets.
		/// </summary>
		CountTicketSummaryResultSet GetCountSummaryViews(string orgId, Guid countTicketId, int page, int pageSize, AssetType? assetType, Guid? itemId, string inventoryKeyHash, bool includeCountLines, CountSummariesOrderBy orderBy, string sortOrder, bool includeLastAdjustmentDate, bool includeLostFound);

		Task<CountTicketSummaryResultSet> GetCountSummaryViewsAsync(string orgId, Guid countTicketId, int page, int pageSize, AssetType? assetType, Guid? itemId, string inventoryKeyHash, bool includeCountLines, CountSummariesOrderBy orderBy, string sortOrder, bool includeLastAdjustmentDate, bool includeLostFound);

		CountTicketSummaryResultSet GetCountSummaryViews(string orgId, Guid? categoryId, Guid? locationId, AssetType? assetType, int? page, int? pageSize, CountSummariesOrderBy orderBy, string sortOrder, bool excludeProcessed, bool includeDeletedTickets, bool includeClosedTickets, bool includeLostFound);

		Task<CountTicketSummaryResultSet> GetCountSummaryViewsAsync(string orgId, Guid? categoryId, Guid? locationId, AssetType? assetType, int? page, int? pageSize, CountSummariesOrderBy orderBy, string sortOrder, bool excludeProcessed, bool includeDeletedTickets, bool includeClosedTickets, bool includeLostFound);

		/// <summary>
		/// Takes the same filters as the organization-wide summary overload but with a Principal,
		/// and returns a Guid rather than the result set.
		/// </summary>
		Guid BeginGetCountSummaryViews(GARMEVIO.Users.Client.Principal p, Guid? categoryId, Guid? locationId, AssetType? assetType, int? page, int? pageSize, CountSummariesOrderBy orderBy, string sortOrder, bool excludeProcessed, bool includeDeletedTickets, bool includeClosedTickets, bool includeLostFound);

		Task<Guid> BeginGetCountSummaryViewsAsync(GARMEVIO.Users.Client.Principal p, Guid? categoryId, Guid? locationId, AssetType? assetType, int? page, int? pageSize, CountSummariesOrderBy orderBy, string sortOrder, bool excludeProcessed, bool includeDeletedTickets, bool includeClosedTickets, bool includeLostFound);

		/// <summary>
		/// Builds summaries for an explicit list of InventoryKey values instead of from filters.
		/// </summary>
		List<CountTicketSummaryViewDto> GetSummaryViews(string orgId, List<InventoryKey> keys, bool includeLastAdjustmentDate);

		Task<List<CountTicketSummaryViewDto>> GetSummaryViewsAsync(string orgId, List<InventoryKey> keys, bool includeLastAdjustmentDate);

		CountLineViewDto FindLineView(GARMEVIO.Users.Client.Principal p, Guid countTicketLineId);

		Task<CountLineViewDto> FindLineViewAsync(GARMEVIO.Users.Client.Principal p, Guid countTicketLineId);

		/// <summary>
		/// Turns a CountLine and its InventoryKey into the CountLineViewDto shape that Save takes
		/// in its line views.
		/// </summary>
		CountLineViewDto PopulateLineView(string orgId, CountLine newLine, InventoryKey invKey);

		Task<CountLineViewDto> PopulateLineViewAsync(string orgId, CountLine newLine, InventoryKey invKey);

		/// <summary>
		/// page and pageSize are required here, while every other filter is nullable or a string.
		/// </summary>
		List<CountLineViewDto> FindLinesView(string orgId, int page, int pageSize, Guid? ticketId, Guid? countLineId, string inventoryKeyHash, Guid? category, AssetType? type);

		Task<List<CountLineViewDto>> FindLinesViewAsync(string orgId, int page, int pageSize, Guid? ticketId, Guid? countLineId, string inventoryKeyHash, Guid? category, AssetType? type);

		/// <summary>
		/// ticketId is required, and the to-count id, category and asset type only narrow the
		/// result further.
		/// </summary>
		List<ToCountViewDto> FindToCountView(string orgId, Guid ticketId, Guid? toCountId, Guid? category, AssetType? type);

		Task<List<ToCountViewDto>> FindToCountViewAsync(string orgId, Guid ticketId, Guid? toCountId, Guid? category, AssetType? type);

		/// <summary>
		/// entityId comes before orgId here, unlike the rest of the interface, where the
		/// organization id is first.
		/// </summary>
		List<InvntorySummary> InventorySummaryByLocation(Guid entityId, string orgId);

		Task<List<InvntorySummary>> InventorySummaryByLocationAsync(Guid entityId, string orgId);

	}

}
