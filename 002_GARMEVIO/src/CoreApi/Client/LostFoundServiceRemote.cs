/*
 * Calls the remote "LostFoundService" to reinstate lost-and-found entries, set a retired date,
 * browse and read entries, and delete them. Each method puts its arguments into the dictionary
 * from GetContents under fixed keys via AppendContent, then sends it with an operation name and
 * true through SendRequest or SendRequestAsync. The asynchronous methods repeat their synchronous
 * twins key for key, so each pair must be changed together. The ReinstateAll pair is the only one
 * that takes a Principal and no orgId. Every other method names the organisation through an orgId
 * string.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;
using System.Collections;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    public class LostFoundServiceRemote : ApiClientBase, ILostFoundService
    {
        public LostFoundServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = @"LostFoundService";
        }

        /// <summary>
        /// The whole collection is handed to AppendContent as one value under one key, so all
        /// reinstatements travel in a single request rather than one request per item.
        /// </summary>
        public void ReinstateAll(Principal principal, IEnumerable<LostFoundReinstatementDto> lostFoundReinstatementDtos, DateTime? reinstateDate)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "principal", principal);
            AppendContent(content, "lostFoundReinstatementDtos", lostFoundReinstatementDtos);
            // reinstateDate is nullable. A null is passed to AppendContent like any other value,
            // and that method decides what a null puts into the request.
            AppendContent(content, "reinstateDate", reinstateDate);
            const string method = "ReinstateAll";
            SendRequest(method, content, true);
        }

        public async Task ReinstateAllAsync(Principal principal, IEnumerable<LostFoundReinstatementDto> lostFoundReinstatementDtos, DateTime? reinstateDate)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "principal", principal);
            AppendContent(content, "lostFoundReinstatementDtos", lostFoundReinstatementDtos);
            AppendContent(content, "reinstateDate", reinstateDate);
            const string method = "ReinstateAll";
            await SendRequestAsync(method, content, true);
        }

        /// <summary>
        /// Reinstates a quantity for one entry. The quantity is an int that is sent with no sign or
        /// range check, so zero or a negative value goes out unchanged.
        /// </summary>
        public void Reinstate(Guid lostFoundId, int quantity, string orgId, InventoryKey key, DateTime? reinstateDate)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "lostFoundId", lostFoundId);
            AppendContent(content, "quantity", quantity);
            AppendContent(content, "orgId", orgId);
            // The InventoryKey object is appended whole under "key" rather than field by field.
            AppendContent(content, "key", key);
            AppendContent(content, "reinstateDate", reinstateDate);
            const string method = "Reinstate";
            SendRequest(method, content, true);
        }

        public async Task ReinstateAsync(Guid lostFoundId, int quantity, string orgId, InventoryKey key, DateTime? reinstateDate)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "lostFoundId", lostFoundId);
            AppendContent(content, "quantity", quantity);
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "key", key);
            AppendContent(content, "reinstateDate", reinstateDate);
            const string method = "Reinstate";
            await SendRequestAsync(method, content, true);
        }

        /// <summary>
        /// The bool result comes straight from the remote call. This method gives true or false no
        /// meaning of its own.
        /// </summary>
        public bool SetRetiredDate(string orgId, Guid lostFoundId, DateTime retiredDate)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "lostFoundId", lostFoundId);
            AppendContent(content, "retiredDate", retiredDate);
            const string method = "SetRetiredDate";
            return SendRequest<bool>(method, content, true);
        }

        public async Task<bool> SetRetiredDateAsync(string orgId, Guid lostFoundId, DateTime retiredDate)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "lostFoundId", lostFoundId);
            AppendContent(content, "retiredDate", retiredDate);
            const string method = "SetRetiredDate";
            return await SendRequestAsync<bool>(method, content, true);
        }

        public List<LostFoundBrowserViewDto> GetLostFoundBrowserViews(string orgId, Guid stockpointId, Guid? categoryId, Guid? assignToId, string itemNumberOrBarCode, Guid? itemId, Guid? supervisorId, Nullable<DateTime> beginDate, Nullable<DateTime> endDate, Guid? reasonToId, Guid? statusToId, bool includeReinstatement)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            // stockpointId is the only id that cannot be null, so every browse request names a
            // stockpoint.
            AppendContent(content, "stockpointId", stockpointId);
            AppendContent(content, "categoryId", categoryId);
            AppendContent(content, "assignToId", assignToId);
            AppendContent(content, "itemNumberOrBarCode", itemNumberOrBarCode);
            AppendContent(content, "itemId", itemId);
            AppendContent(content, "supervisorId", supervisorId);
            // The two dates are appended independently. Nothing here checks that beginDate comes
            // before endDate, or that both or neither are set.
            AppendContent(content, "beginDate", beginDate);
            AppendContent(content, "endDate", endDate);
            AppendContent(content, "reasonToId", reasonToId);
            AppendContent(content, "statusToId", statusToId);
            // includeReinstatement is a plain bool, so unlike the nullable filters it always has a
            // definite value.
            AppendContent(content, "includeReinstatement", includeReinstatement);
            const string method = "GetLostFoundBrowserViews";
            // The list is whatever SendRequest builds from the response. This method does no
            // filtering, sorting or paging of its own.
            return SendRequest<List<LostFoundBrowserViewDto>>(method, content, true);
        }

        public async Task<List<LostFoundBrowserViewDto>> GetLostFoundBrowserViewsAsync(string orgId, Guid stockpointId, Guid? categoryId, Guid? assignToId, string itemNumberOrBarCode, Guid? itemId, Guid? supervisorId, Nullable<DateTime> beginDate, Nullable<DateTime> endDate, Guid? reasonToId, Guid? statusToId, bool includeReinstatement)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "stockpointId", stockpointId);
            AppendContent(content, "categoryId", categoryId);
            AppendContent(content, "assignToId", assignToId);
            AppendContent(content, "itemNumberOrBarCode", itemNumberOrBarCode);
            AppendContent(content, "itemId", itemId);
            AppendContent(content, "supervisorId", supervisorId);
            AppendContent(content, "beginDate", beginDate);
            AppendContent(content, "endDate", endDate);
            AppendContent(content, "reasonToId", reasonToId);
            AppendContent(content, "statusToId", statusToId);
            AppendContent(content, "includeReinstatement", includeReinstatement);
            const string method = "GetLostFoundBrowserViews";
            return await SendRequestAsync<List<LostFoundBrowserViewDto>>(method, content, true);
        }

        /// <summary>
        /// Reads a single entry identified by organisation and lostFoundId in one request.
        /// </summary>
        public LostFoundDetailDto GetLostFoundDetail(string orgId, Guid lostFoundId)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "lostFoundId", lostFoundId);
            const string method = "GetLostFoundDetail";
            return SendRequest<LostFoundDetailDto>(method, content, true);
        }

        public async Task<LostFoundDetailDto> GetLostFoundDetailAsync(string orgId, Guid lostFoundId)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "lostFoundId", lostFoundId);
            const string method = "GetLostFoundDetail";
            return await SendRequestAsync<LostFoundDetailDto>(method, content, true);
        }

        public void DeleteLostFoundItems(string orgId, List<Guid> lostFoundIds)
        {
            // The ids go out as one list under a single key, so the deletion is one request
            // however many ids there are.
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            // An empty list, or one that contains duplicates, is sent exactly as given. This
            // client does no check of either case.
            AppendContent(content, "lostFoundIds", lostFoundIds);
            const string method = "DeleteLostFoundItems";
            // Called as a statement, so the caller gets no count or list of what was deleted.
            SendRequest(method, content, true);
        }

        public async Task DeleteLostFoundItemsAsync(string orgId, List<Guid> lostFoundIds)
        {
            Dictionary<string, string> content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "lostFoundIds", lostFoundIds);
            const string method = "DeleteLostFoundItems";
            await SendRequestAsync(method, content, true);
        }
    }
}
