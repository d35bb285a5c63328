/*
 * Exposes the count-ticket operations of ICountInvService as calls to a remote API, built on
 * ApiClientBase. Every method does the same three things. It takes a string-to-string dictionary
 * from GetContents. It adds one entry per parameter under a key spelled exactly like that
 * parameter. It then passes the dictionary and an operation name to SendRequest or
 * SendRequestAsync, whose type argument sets the type the response is read into. No method keeps
 * state between calls; the only instance state set here is ServiceName. The synchronous and
 * asynchronous regions mirror each other call for call, with the same keys and operation names.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Count.Contracts;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Each interface method below has an Async twin further down. When a parameter, key or
    /// operation name changes in one of them, change the other the same way, or the two paths will
    /// send different requests for the same operation.
    /// </summary>
    public class CountInvServiceRemote : ApiClientBase, ICountInvService
    {
        /// <summary>
        /// apiUrl and authToken go straight to the ApiClientBase constructor; this class neither
        /// checks nor keeps them itself.
        /// </summary>
        public CountInvServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // ServiceName is set once here, after the base constructor has run, so it already
            // holds this value by the time any method below calls SendRequest. The name of each
            // operation is passed separately in m.
            this.ServiceName = "CountInvService";
        }
		#region Sync Calls

        
        /// <summary>
        /// Every filter is added whether it is set or not. isOpen, locationId and the two creation
        /// dates go to AppendContent as they are, so how a null filter is written is decided in the
        /// base class. includeDeleted is a plain bool and so always carries a definite value.
        /// </summary>
        public List<GARMEVIO.Count.Contracts.CountTicketDto> SearchCountTickets(string orgId, List<System.Guid> ticketIds, Nullable<bool> isOpen, Nullable<System.Guid> locationId, Nullable<System.DateTime> createdAfter, Nullable<System.DateTime> createdBefore, string ticketNumberLike, string summaryLike, bool includeDeleted)
        {
            // contents is a local variable, filled and sent within this one method, so concurrent
            // calls on the same instance do not add to each other's parameters here.
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			// ticketIds is a List<Guid>, but the dictionary holds only strings, so AppendContent
			// has to turn the whole list into one string value under a single key.
			AppendContent(contents, "ticketIds", ticketIds);
			AppendContent(contents, "isOpen", isOpen);
			AppendContent(contents, "locationId", locationId);
			AppendContent(contents, "createdAfter", createdAfter);
			AppendContent(contents, "createdBefore", createdBefore);
			AppendContent(contents, "ticketNumberLike", ticketNumberLike);
			AppendContent(contents, "summaryLike", summaryLike);
			AppendContent(contents, "includeDeleted", includeDeleted);

            // Here the operation name matches the C# method name. Several methods below send a
            // different name, so when tracing a call to the service, go by m and not by the method
            // name.
            string m = "SearchCountTickets";

            // The type argument decides how the response is read, here as a list of
            // CountTicketDto. Every call in this class passes true as the third argument.
            return SendRequest<List<GARMEVIO.Count.Contracts.CountTicketDto>>(m, contents, true);
        }

        public GARMEVIO.Count.Contracts.CountTicketDto GetCountTicket(string orgId, System.Guid countTicketid)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			// The key is countTicketid with a lower-case i, copied from the parameter name, while
			// GetTicket and DeleteTicket use countTicketId. Renaming either key changes the
			// request that is sent.
			AppendContent(contents, "countTicketid", countTicketid);

            string m = "GetCountTicket";

            return SendRequest<GARMEVIO.Count.Contracts.CountTicketDto>(m, contents, true);
        }
        /// <summary>
        /// Unlike GetCountTicket, this identifies the caller with a Principal instead of an orgId
        /// string and reads the response as CountTicket rather than CountTicketDto. The Principal
        /// object itself becomes the value of the p key.
        /// </summary>
        public GARMEVIO.Count.Contracts.CountTicket GetTicket(GARMEVIO.Users.Client.Principal p, System.Guid countTicketId)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "p", p);
			AppendContent(contents, "countTicketId", countTicketId);

            string m = "GetTicket";

            return SendRequest<GARMEVIO.Count.Contracts.CountTicket>(m, contents, true);
        }
        /// <summary>
        /// Sends a whole edit in one request: the ticket, its to-count views and line views, plus
        /// the inventory keys and line ids marked as deleted. All eight parameters go into the same
        /// dictionary, so the service receives them together and not as separate calls.
        /// </summary>
        public void Save(string orgId, System.Guid userId, string userDescription, GARMEVIO.Count.Contracts.CountTicket ticket, IEnumerable<GARMEVIO.Count.Contracts.ToCountViewDto> toCountViews, IEnumerable<GARMEVIO.Count.Contracts.CountLineViewDto> lineViews, IEnumerable<GARMEVIO.Stock.Contracts.InventoryKey> deletedInvKeys, IEnumerable<System.Guid> deletedLineIds)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "userId", userId);
			AppendContent(contents, "userDescription", userDescription);
			AppendContent(contents, "ticket", ticket);
			AppendContent(contents, "toCountViews", toCountViews);
			AppendContent(contents, "lineViews", lineViews);
			AppendContent(contents, "deletedInvKeys", deletedInvKeys);
			AppendContent(contents, "deletedLineIds", deletedLineIds);

            // The C# method is Save, but the operation sent is SaveCountTicketForDesktop;
            // SaveAsync sends the same name.
            string m = "SaveCountTicketForDesktop";

            // The non-generic SendRequest is used because Save returns void, so no response value
            // is read back.
            SendRequest(m, contents, true);
        }
        /// <summary>
        /// views and the optional createdOn go out in one request. Nothing is returned, so the
        /// caller learns of a failure only through what SendRequest itself does.
        /// </summary>
        public void ProcessCounts(string orgId, List<CountsToProcess> views, Nullable<System.DateTime> createdOn)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "views", views);
			AppendContent(contents, "createdOn", createdOn);

            string m = "ProcessCounts";

            SendRequest(m, contents, true);
        }
        /// <summary>
        /// Deletes one ticket identified by an orgId string. DeleteTickets below instead takes a
        /// Principal and a list, under the key countTicketIds, and sends a different operation
        /// name.
        /// </summary>
        public void DeleteTicket(string orgId, Guid countTicketId)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "countTicketId", countTicketId);

            string m = "DeleteTicket";

            SendRequest(m, contents, true);
        }
        public void DeleteTickets(GARMEVIO.Users.Client.Principal p, List<System.Guid> countTicketIds)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "p", p);
			AppendContent(contents, "countTicketIds", countTicketIds);

            string m = "DeleteTickets";

            SendRequest(m, contents, true);
        }
        
        /// <summary>
        /// Lines are picked by ticket id plus inventoryKeyHash. The int read from the response is
        /// returned to the caller unchanged.
        /// </summary>
        public int DeleteLines(string orgId, System.Guid countTicketId, string inventoryKeyHash)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "countTicketId", countTicketId);
			AppendContent(contents, "inventoryKeyHash", inventoryKeyHash);

            string m = "DeleteLines";

            return SendRequest<int>(m, contents, true);
        }
        /// <summary>
        /// First of two GetCountSummaryViews overloads, chosen when the second argument is a Guid
        /// and the third an int. For example, GetCountSummaryViews(org, ticketId, 1, 50, …) binds
        /// here, because the literal 1 cannot convert to the Guid? locationId of the other
        /// overload.
        /// </summary>
        public CountTicketSummaryResultSet GetCountSummaryViews(string orgId, System.Guid countTicketId, int page, int pageSize, Nullable<GARMEVIO.Stock.Contracts.AssetType> assetType, Nullable<System.Guid> itemId, string inventoryKeyHash, bool includeCountLines, GARMEVIO.Count.Contracts.CountSummariesOrderBy orderBy, string sortOrder, bool includeLastAdjustmentDate, bool includeLostFound)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "countTicketId", countTicketId);
			AppendContent(contents, "page", page);
			AppendContent(contents, "pageSize", pageSize);
			AppendContent(contents, "assetType", assetType);
			AppendContent(contents, "itemId", itemId);
			AppendContent(contents, "inventoryKeyHash", inventoryKeyHash);
			AppendContent(contents, "includeCountLines", includeCountLines);
			AppendContent(contents, "orderBy", orderBy);
			AppendContent(contents, "sortOrder", sortOrder);
			AppendContent(contents, "includeLastAdjustmentDate", includeLastAdjustmentDate);
			AppendContent(contents, "includeLostFound", includeLostFound);

            // Although it shares its C# name with the next overload, this one sends
            // GetCountSummaryViewsForTicket, so the two overloads reach different operations.
            string m = "GetCountSummaryViewsForTicket";

            return SendRequest<GARMEVIO.Count.Contracts.CountTicketSummaryResultSet>(m, contents, true);
        }
        /// <summary>
        /// Here page and pageSize are nullable, while the ticket overload takes them as plain int.
        /// This overload has no itemId, inventoryKeyHash or includeCountLines. It adds a category,
        /// a location and three flags for ticket state.
        /// </summary>
        public CountTicketSummaryResultSet GetCountSummaryViews(string orgId, Nullable<System.Guid> categoryId, Nullable<System.Guid> locationId, Nullable<GARMEVIO.Stock.Contracts.AssetType> assetType, Nullable<int> page, Nullable<int> pageSize, CountSummariesOrderBy orderBy, string sortOrder, bool excludeProcessed, bool includeDeletedTickets, bool includeClosedTickets, bool includeLostFound)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "categoryId", categoryId);
			AppendContent(contents, "locationId", locationId);
			AppendContent(contents, "assetType", assetType);
			AppendContent(contents, "page", page);
			AppendContent(contents, "pageSize", pageSize);
			AppendContent(contents, "orderBy", orderBy);
			AppendContent(contents, "sortOrder", sortOrder);
			AppendContent(contents, "excludeProcessed", excludeProcessed);
			AppendContent(contents, "includeDeletedTickets", includeDeletedTickets);
			AppendContent(contents, "includeClosedTickets", includeClosedTickets);
			AppendContent(contents, "includeLostFound", includeLostFound);

            // The operation name differs from the C# name; GetCountSummaryViewsAsync for the same
            // filters sends the same string.
            string m = "GetCountSummaryViewByCategoryAndLocation";

            return SendRequest<GARMEVIO.Count.Contracts.CountTicketSummaryResultSet>(m, contents, true);
        }
        /// <summary>
        /// Takes the same filters in the same order as the category-and-location overload of
        /// GetCountSummaryViews, with a Principal p in place of orgId. It reads the response as a
        /// Guid rather than a result set, and no method in this class takes that Guid back as a
        /// parameter.
        /// </summary>
        public System.Guid BeginGetCountSummaryViews(GARMEVIO.Users.Client.Principal p, Nullable<System.Guid> categoryId, Nullable<System.Guid> locationId, Nullable<GARMEVIO.Stock.Contracts.AssetType> assetType, Nullable<int> page, Nullable<int> pageSize, CountSummariesOrderBy orderBy, string sortOrder, bool excludeProcessed, bool includeDeletedTickets, bool includeClosedTickets, bool includeLostFound)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "p", p);
			AppendContent(contents, "categoryId", categoryId);
			AppendContent(contents, "locationId", locationId);
			AppendContent(contents, "assetType", assetType);
			AppendContent(contents, "page", page);
			AppendContent(contents, "pageSize", pageSize);
			AppendContent(contents, "orderBy", orderBy);
			AppendContent(contents, "sortOrder", sortOrder);
			AppendContent(contents, "excludeProcessed", excludeProcessed);
			AppendContent(contents, "includeDeletedTickets", includeDeletedTickets);
			AppendContent(contents, "includeClosedTickets", includeClosedTickets);
			AppendContent(contents, "includeLostFound", includeLostFound);

            string m = "BeginGetCountSummaryViews";

            return SendRequest<System.Guid>(m, contents, true);
        }
        /// <summary>
        /// Looks up summaries by a list of InventoryKey values rather than by ticket or filter. The
        /// whole list is sent under the single key named keys.
        /// </summary>
        public List<CountTicketSummaryViewDto> GetSummaryViews(string orgId, List<InventoryKey> keys, bool includeLastAdjustmentDate)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "keys", keys);
			AppendContent(contents, "includeLastAdjustmentDate", includeLastAdjustmentDate);

            string m = "GetSummaryViews";

            return SendRequest<List<CountTicketSummaryViewDto>>(m, contents, true);
        }
        /// <summary>
        /// Fetches one line view by its line id. Like GetTicket, it names the caller with a
        /// Principal rather than an orgId.
        /// </summary>
        public CountLineViewDto FindLineView(GARMEVIO.Users.Client.Principal p, Guid countTicketLineId)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "p", p);
			AppendContent(contents, "countTicketLineId", countTicketLineId);

            string m = "FindLineView";

            return SendRequest<CountLineViewDto>(m, contents, true);
        }
        /// <summary>
        /// Sends a CountLine together with its InventoryKey and returns the CountLineViewDto read
        /// from the response. The view comes back as a separate object, not as newLine itself.
        /// </summary>
        public CountLineViewDto PopulateLineView(string orgId, CountLine newLine, InventoryKey invKey)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "newLine", newLine);
			AppendContent(contents, "invKey", invKey);

            string m = "PopulateLineView";

            return SendRequest<CountLineViewDto>(m, contents, true);
        }
        /// <summary>
        /// This query is paged, with page and pageSize as plain int. All of its other filters are
        /// optional, including ticketId, which FindToCountView requires.
        /// </summary>
        public List<CountLineViewDto> FindLinesView(string orgId, int page, int pageSize, Nullable<System.Guid> ticketId, Nullable<System.Guid> countLineId, string inventoryKeyHash, Nullable<System.Guid> category, Nullable<GARMEVIO.Stock.Contracts.AssetType> type)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "page", page);
			AppendContent(contents, "pageSize", pageSize);
			AppendContent(contents, "ticketId", ticketId);
			AppendContent(contents, "countLineId", countLineId);
			AppendContent(contents, "inventoryKeyHash", inventoryKeyHash);
			AppendContent(contents, "category", category);
			AppendContent(contents, "type", type);

            string m = "FindLinesView";

            return SendRequest<List<CountLineViewDto>>(m, contents, true);
        }
        /// <summary>
        /// ticketId is required here, and the other filters are optional. There is no paging, so
        /// the whole matching list comes back in one response.
        /// </summary>
        public List<ToCountViewDto> FindToCountView(string orgId, System.Guid ticketId, Nullable<System.Guid> toCountId, Nullable<System.Guid> category, Nullable<GARMEVIO.Stock.Contracts.AssetType> type)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "ticketId", ticketId);
			AppendContent(contents, "toCountId", toCountId);
			AppendContent(contents, "category", category);
			AppendContent(contents, "type", type);

            string m = "FindToCountView";

            return SendRequest<List<ToCountViewDto>>(m, contents, true);
        }
        
        /// <summary>
        /// entityId comes before orgId, both as a parameter and as a key. This is the reverse of
        /// the other methods here, which put orgId or p first, so check argument order when calling
        /// it positionally.
        /// </summary>
        public System.Collections.Generic.List<InvntorySummary> InventorySummaryByLocation(System.Guid entityId, string orgId)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "entityId", entityId);
			AppendContent(contents, "orgId", orgId);

            string m = "InventorySummaryByLocation";

            return SendRequest<List<InvntorySummary>>(m, contents, true);
        }

		#endregion
		#region Async Calls

        /// <summary>
        /// Builds exactly the same contents as SearchCountTickets, then awaits SendRequestAsync
        /// instead of blocking. Keep its key list in step with the synchronous version.
        /// </summary>
        public async Task<List<GARMEVIO.Count.Contracts.CountTicketDto>> SearchCountTicketsAsync(string orgId, List<System.Guid> ticketIds, Nullable<bool> isOpen, Nullable<System.Guid> locationId, Nullable<System.DateTime> createdAfter, Nullable<System.DateTime> createdBefore, string ticketNumberLike, string summaryLike, bool includeDeleted)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "ticketIds", ticketIds);
			AppendContent(contents, "isOpen", isOpen);
			AppendContent(contents, "locationId", locationId);
			AppendContent(contents, "createdAfter", createdAfter);
			AppendContent(contents, "createdBefore", createdBefore);
			AppendContent(contents, "ticketNumberLike", ticketNumberLike);
			AppendContent(contents, "summaryLike", summaryLike);
			AppendContent(contents, "includeDeleted", includeDeleted);

            string m = "SearchCountTickets";

            // Because the method is async, any exception from SendRequestAsync is stored in the
            // returned task and rethrown where the caller awaits it.
            return await SendRequestAsync<List<GARMEVIO.Count.Contracts.CountTicketDto>>(m, contents, true);
        }

        /// <summary>
        /// Async twin of GetCountTicket, and it keeps the same lower-case countTicketid key.
        /// </summary>
        public async Task<GARMEVIO.Count.Contracts.CountTicketDto> GetCountTicketAsync(string orgId, System.Guid countTicketid)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "countTicketid", countTicketid);

            string m = "GetCountTicket";

            return await SendRequestAsync<GARMEVIO.Count.Contracts.CountTicketDto>(m, contents, true);
        }
        /// <summary>
        /// Async twin of GetTicket; it sends a Principal and reads the result as CountTicket.
        /// </summary>
        public async Task<GARMEVIO.Count.Contracts.CountTicket> GetTicketAsync(GARMEVIO.Users.Client.Principal p, System.Guid countTicketId)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "p", p);
			AppendContent(contents, "countTicketId", countTicketId);

            string m = "GetTicket";

            return await SendRequestAsync<GARMEVIO.Count.Contracts.CountTicket>(m, contents, true);
        }
        /// <summary>
        /// Async twin of Save; it sends the same eight keys in the same order.
        /// </summary>
        public async Task SaveAsync(string orgId, System.Guid userId, string userDescription, GARMEVIO.Count.Contracts.CountTicket ticket, IEnumerable<GARMEVIO.Count.Contracts.ToCountViewDto> toCountViews, IEnumerable<GARMEVIO.Count.Contracts.CountLineViewDto> lineViews, IEnumerable<GARMEVIO.Stock.Contracts.InventoryKey> deletedInvKeys, IEnumerable<System.Guid> deletedLineIds)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "userId", userId);
			AppendContent(contents, "userDescription", userDescription);
			AppendContent(contents, "ticket", ticket);
			AppendContent(contents, "toCountViews", toCountViews);
			AppendContent(contents, "lineViews", lineViews);
			AppendContent(contents, "deletedInvKeys", deletedInvKeys);
			AppendContent(contents, "deletedLineIds", deletedLineIds);

            string m = "SaveCountTicketForDesktop";

            // The non-generic SendRequestAsync matches the Task return type, so no response value
            // is read, as with Save.
            await SendRequestAsync(m, contents, true);
        }
        /// <summary>
        /// Async twin of ProcessCounts; createdOn stays optional.
        /// </summary>
        public async Task ProcessCountsAsync(string orgId, List<CountsToProcess> views, Nullable<System.DateTime> createdOn)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "views", views);
			AppendContent(contents, "createdOn", createdOn);

            string m = "ProcessCounts";

            await SendRequestAsync(m, contents, true);
        }
        /// <summary>
        /// Async twin of DeleteTicket; it deletes a single id, while DeleteTicketsAsync takes a
        /// list.
        /// </summary>
        public async Task DeleteTicketAsync(string orgId, Guid countTicketId)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "countTicketId", countTicketId);

            string m = "DeleteTicket";

            await SendRequestAsync(m, contents, true);
        }
        /// <summary>
        /// Async twin of DeleteTickets; it sends the Principal under p and the ids under
        /// countTicketIds.
        /// </summary>
        public async Task DeleteTicketsAsync(GARMEVIO.Users.Client.Principal p, List<System.Guid> countTicketIds)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "p", p);
			AppendContent(contents, "countTicketIds", countTicketIds);

            string m = "DeleteTickets";

            await SendRequestAsync(m, contents, true);
        }
        
        /// <summary>
        /// Async twin of DeleteLines; the int read from the response is the task result.
        /// </summary>
        public async Task<int> DeleteLinesAsync(string orgId, System.Guid countTicketId, string inventoryKeyHash)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "countTicketId", countTicketId);
			AppendContent(contents, "inventoryKeyHash", inventoryKeyHash);

            string m = "DeleteLines";

            return await SendRequestAsync<int>(m, contents, true);
        }
        /// <summary>
        /// The async overloads resolve the same way as the synchronous ones. A Guid ticket id
        /// followed by an int page binds here, and this overload sends
        /// GetCountSummaryViewsForTicket.
        /// </summary>
        public async Task<CountTicketSummaryResultSet> GetCountSummaryViewsAsync(string orgId, System.Guid countTicketId, int page, int pageSize, Nullable<GARMEVIO.Stock.Contracts.AssetType> assetType, Nullable<System.Guid> itemId, string inventoryKeyHash, bool includeCountLines, GARMEVIO.Count.Contracts.CountSummariesOrderBy orderBy, string sortOrder, bool includeLastAdjustmentDate, bool includeLostFound)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "countTicketId", countTicketId);
			AppendContent(contents, "page", page);
			AppendContent(contents, "pageSize", pageSize);
			AppendContent(contents, "assetType", assetType);
			AppendContent(contents, "itemId", itemId);
			AppendContent(contents, "inventoryKeyHash", inventoryKeyHash);
			AppendContent(contents, "includeCountLines", includeCountLines);
			AppendContent(contents, "orderBy", orderBy);
			AppendContent(contents, "sortOrder", sortOrder);
			AppendContent(contents, "includeLastAdjustmentDate", includeLastAdjustmentDate);
			AppendContent(contents, "includeLostFound", includeLostFound);

            string m = "GetCountSummaryViewsForTicket";

            return await SendRequestAsync<GARMEVIO.Count.Contracts.CountTicketSummaryResultSet>(m, contents, true);
        }
        /// <summary>
        /// A nullable category and location as the second and third arguments bind here. This
        /// overload sends GetCountSummaryViewByCategoryAndLocation.
        /// </summary>
        public async Task<CountTicketSummaryResultSet> GetCountSummaryViewsAsync(string orgId, Nullable<System.Guid> categoryId, Nullable<System.Guid> locationId, Nullable<GARMEVIO.Stock.Contracts.AssetType> assetType, Nullable<int> page, Nullable<int> pageSize, CountSummariesOrderBy orderBy, string sortOrder, bool excludeProcessed, bool includeDeletedTickets, bool includeClosedTickets, bool includeLostFound)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "categoryId", categoryId);
			AppendContent(contents, "locationId", locationId);
			AppendContent(contents, "assetType", assetType);
			AppendContent(contents, "page", page);
			AppendContent(contents, "pageSize", pageSize);
			AppendContent(contents, "orderBy", orderBy);
			AppendContent(contents, "sortOrder", sortOrder);
			AppendContent(contents, "excludeProcessed", excludeProcessed);
			AppendContent(contents, "includeDeletedTickets", includeDeletedTickets);
			AppendContent(contents, "includeClosedTickets", includeClosedTickets);
			AppendContent(contents, "includeLostFound", includeLostFound);

            string m = "GetCountSummaryViewByCategoryAndLocation";

            return await SendRequestAsync<GARMEVIO.Count.Contracts.CountTicketSummaryResultSet>(m, contents, true);
        }
        /// <summary>
        /// Async twin of BeginGetCountSummaryViews; its task result is the Guid read from the
        /// response.
        /// </summary>
        public async Task<System.Guid> BeginGetCountSummaryViewsAsync(GARMEVIO.Users.Client.Principal p, Nullable<System.Guid> categoryId, Nullable<System.Guid> locationId, Nullable<GARMEVIO.Stock.Contracts.AssetType> assetType, Nullable<int> page, Nullable<int> pageSize, CountSummariesOrderBy orderBy, string sortOrder, bool excludeProcessed, bool includeDeletedTickets, bool includeClosedTickets, bool includeLostFound)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "p", p);
			AppendContent(contents, "categoryId", categoryId);
			AppendContent(contents, "locationId", locationId);
			AppendContent(contents, "assetType", assetType);
			AppendContent(contents, "page", page);
			AppendContent(contents, "pageSize", pageSize);
			AppendContent(contents, "orderBy", orderBy);
			AppendContent(contents, "sortOrder", sortOrder);
			AppendContent(contents, "excludeProcessed", excludeProcessed);
			AppendContent(contents, "includeDeletedTickets", includeDeletedTickets);
			AppendContent(contents, "includeClosedTickets", includeClosedTickets);
			AppendContent(contents, "includeLostFound", includeLostFound);

            string m = "BeginGetCountSummaryViews";

            return await SendRequestAsync<System.Guid>(m, contents, true);
        }
        /// <summary>
        /// Async twin of GetSummaryViews; it sends the whole key list under the single key named
        /// keys.
        /// </summary>
        public async Task<List<CountTicketSummaryViewDto>> GetSummaryViewsAsync(string orgId, List<InventoryKey> keys, bool includeLastAdjustmentDate)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "keys", keys);
			AppendContent(contents, "includeLastAdjustmentDate", includeLastAdjustmentDate);

            string m = "GetSummaryViews";

            return await SendRequestAsync<List<CountTicketSummaryViewDto>>(m, contents, true);
        }
        /// <summary>
        /// Async twin of FindLineView.
        /// </summary>
        public async Task<CountLineViewDto> FindLineViewAsync(GARMEVIO.Users.Client.Principal p, Guid countTicketLineId)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "p", p);
			AppendContent(contents, "countTicketLineId", countTicketLineId);

            string m = "FindLineView";

            return await SendRequestAsync<CountLineViewDto>(m, contents, true);
        }
        /// <summary>
        /// Async twin of PopulateLineView; it returns the view read from the response.
        /// </summary>
        public async Task<CountLineViewDto> PopulateLineViewAsync(string orgId, CountLine newLine, InventoryKey invKey)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "newLine", newLine);
			AppendContent(contents, "invKey", invKey);

            string m = "PopulateLineView";

            return await SendRequestAsync<CountLineViewDto>(m, contents, true);
        }
        /// <summary>
        /// Async twin of FindLinesView; page and pageSize remain required ints.
        /// </summary>
        public async Task<List<CountLineViewDto>> FindLinesViewAsync(string orgId, int page, int pageSize, Nullable<System.Guid> ticketId, Nullable<System.Guid> countLineId, string inventoryKeyHash, Nullable<System.Guid> category, Nullable<GARMEVIO.Stock.Contracts.AssetType> type)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "page", page);
			AppendContent(contents, "pageSize", pageSize);
			AppendContent(contents, "ticketId", ticketId);
			AppendContent(contents, "countLineId", countLineId);
			AppendContent(contents, "inventoryKeyHash", inventoryKeyHash);
			AppendContent(contents, "category", category);
			AppendContent(contents, "type", type);

            string m = "FindLinesView";

            return await SendRequestAsync<List<CountLineViewDto>>(m, contents, true);
        }
        /// <summary>
        /// Async twin of FindToCountView; ticketId remains required.
        /// </summary>
        public async Task<List<ToCountViewDto>> FindToCountViewAsync(string orgId, System.Guid ticketId, Nullable<System.Guid> toCountId, Nullable<System.Guid> category, Nullable<GARMEVIO.Stock.Contracts.AssetType> type)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "orgId", orgId);
			AppendContent(contents, "ticketId", ticketId);
			AppendContent(contents, "toCountId", toCountId);
			AppendContent(contents, "category", category);
			AppendContent(contents, "type", type);

            string m = "FindToCountView";

            return await SendRequestAsync<List<ToCountViewDto>>(m, contents, true);
        }
        
        /// <summary>
        /// Async twin of InventorySummaryByLocation; it keeps the same entityId-then-orgId order
        /// for both parameters and keys.
        /// </summary>
        public async System.Threading.Tasks.Task<System.Collections.Generic.List<InvntorySummary>> InventorySummaryByLocationAsync(System.Guid entityId, string orgId)
        {
            Dictionary<string, string> contents = GetContents();

			AppendContent(contents, "entityId", entityId);
			AppendContent(contents, "orgId", orgId);

            string m = "InventorySummaryByLocation";

            return await SendRequestAsync<List<InvntorySummary>>(m, contents, true);
        }

		#endregion
    }
}
