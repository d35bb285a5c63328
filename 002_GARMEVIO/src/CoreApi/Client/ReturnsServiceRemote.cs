/*
 * Implements IReturnsService as a remote client: every method asks GetContents for a contents
 * collection, adds each argument through AppendContent under a literal key spelled like its
 * parameter, then hands the collection to SendRequest or SendRequestAsync with a controller string
 * equal to the method name without the Async suffix. Each operation comes as a synchronous and an
 * asynchronous method that send the same keys, in the same order, to the same controller. The two
 * differ only in whether the send is awaited. The only value kept between calls is the ServiceName
 * set in the constructor, and no argument is checked or changed before it is appended.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Returns.Contracts;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Ninject;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// This is a client SDK for ReturnsService
    /// </summary>
    public class ReturnsServiceRemote : ApiClientBase, IReturnsService
    {

        /// <summary>
        /// Core remote constructor
        /// </summary>
        /// <param name="apiUrl">Core API url</param>
        /// <param name="authToken">Token to connect to the installation</param>
        public ReturnsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // ServiceName is assigned once here, after the base constructor has already received
            // apiUrl and authToken, and no method below changes it.
            ServiceName = "ReturnsService";
        }//eom

        /// <inheritdoc />
        public List<ReturnTicketViewDto> GetReturns(Principal principal, string status, DateTimeOffset? dateCreatedStart, DateTimeOffset? dateCreatedEnd, bool isDraft)
        {
            // Contents are obtained per call rather than held in a field, so each request starts
            // from whatever GetContents returns at that moment.
            var contents = GetContents();
            
            // Keys are string literals, not taken from the parameters, so renaming a parameter
            // leaves the key as it is; changing a key means editing this string in both the sync
            // and async method.
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "status", status);
			// Both date bounds are nullable and are appended even when null, and nothing here
			// compares them, so a start later than the end is passed on unchanged.
			AppendContent(contents, "dateCreatedStart", dateCreatedStart);
			AppendContent(contents, "dateCreatedEnd", dateCreatedEnd);
			// isDraft is a plain bool, so it is always sent as true or false; false is a value
			// here, not an absent filter.
			AppendContent(contents, "isDraft", isDraft);
                        
            // This string must stay equal to the one in GetReturnsAsync, or the sync and async
            // forms would reach different remote operations.
            var controller = "GetReturns";
            // The generic argument fixes the type the response is read as; the third argument is
            // true in every send made by this class.
            return SendRequest<List<ReturnTicketViewDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task<List<ReturnTicketViewDto>> GetReturnsAsync(Principal principal, string status, DateTimeOffset? dateCreatedStart, DateTimeOffset? dateCreatedEnd, bool isDraft)
        {
            // Builds exactly the contents GetReturns builds, in the same key order; only the final
            // send differs.
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "status", status);
			AppendContent(contents, "dateCreatedStart", dateCreatedStart);
			AppendContent(contents, "dateCreatedEnd", dateCreatedEnd);
			AppendContent(contents, "isDraft", isDraft);
                        
            var controller = "GetReturns";
            // Because the method is async, an exception thrown by GetContents, AppendContent or
            // SendRequestAsync is stored in the returned Task instead of being thrown at the call
            // site.
            return await SendRequestAsync<List<ReturnTicketViewDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public ReturnTicketViewDto GetReturn(Principal principal, Guid returnTicketId, bool isDraft)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			// One ticket id is sent together with isDraft, and the response is read as a single
			// ReturnTicketViewDto rather than a list.
			AppendContent(contents, "returnTicketId", returnTicketId);
			AppendContent(contents, "isDraft", isDraft);
                        
            var controller = "GetReturn";
            return SendRequest<ReturnTicketViewDto>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task<ReturnTicketViewDto> GetReturnAsync(Principal principal, Guid returnTicketId, bool isDraft)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "returnTicketId", returnTicketId);
			AppendContent(contents, "isDraft", isDraft);
                        
            var controller = "GetReturn";
            // Same controller and contents as GetReturn, awaited instead of called directly.
            return await SendRequestAsync<ReturnTicketViewDto>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public Guid CreateReturn(Principal principal, Guid locationId, List<ReturnItemIdQuantity> items, DateTimeOffset? dueDate, bool isDraft, Guid? returnToId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "locationId", locationId);
			// The items list is appended as one value under the key items, not element by element;
			// a null or empty list is passed through unchanged.
			AppendContent(contents, "items", items);
			AppendContent(contents, "dueDate", dueDate);
			AppendContent(contents, "isDraft", isDraft);
			// locationId is a required Guid while returnToId is optional, and returnToId is
			// appended even when it is null.
			AppendContent(contents, "returnToId", returnToId);
                        
            var controller = "CreateReturn";
            // The Guid the caller gets back is the response read as Guid; it is the only result
            // this method gives.
            return SendRequest<Guid>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task<Guid> CreateReturnAsync(Principal principal, Guid locationId, List<ReturnItemIdQuantity> items, DateTimeOffset? dueDate, bool isDraft, Guid? returnToId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "locationId", locationId);
			AppendContent(contents, "items", items);
			AppendContent(contents, "dueDate", dueDate);
			AppendContent(contents, "isDraft", isDraft);
			AppendContent(contents, "returnToId", returnToId);
                        
            var controller = "CreateReturn";
            // Mirrors CreateReturn; the awaited Task yields the same Guid the sync form returns.
            return await SendRequestAsync<Guid>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public void AddItemsToReturn(Principal principal, Guid returnTicketId, List<ReturnItemIdQuantity> items)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			// Uses the same ReturnItemIdQuantity list shape as CreateReturn, but names an existing
			// ticket through returnTicketId instead of a location.
			AppendContent(contents, "returnTicketId", returnTicketId);
			AppendContent(contents, "items", items);
                        
            var controller = "AddItemsToReturn";
            // The non-generic SendRequest is used, so no response value is read back; returning
            // without an exception is the only sign of completion.
            SendRequest(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task AddItemsToReturnAsync(Principal principal, Guid returnTicketId, List<ReturnItemIdQuantity> items)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "returnTicketId", returnTicketId);
			AppendContent(contents, "items", items);
                        
            var controller = "AddItemsToReturn";
            await SendRequestAsync(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public void RemoveItemsFromReturn(Principal principal, Guid returnTicketId, List<Guid> itemIds)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "returnTicketId", returnTicketId);
			// Removal sends plain item Guids under itemIds, while adding sends
			// ReturnItemIdQuantity entries under items, so the two key names and payload shapes
			// differ.
			AppendContent(contents, "itemIds", itemIds);
                        
            var controller = "RemoveItemsFromReturn";
            SendRequest(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task RemoveItemsFromReturnAsync(Principal principal, Guid returnTicketId, List<Guid> itemIds)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "returnTicketId", returnTicketId);
			AppendContent(contents, "itemIds", itemIds);
                        
            var controller = "RemoveItemsFromReturn";
            // The returned Task carries no value; awaiting it only waits for the send to finish.
            await SendRequestAsync(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public Guid SubmitReturn(Principal principal, Guid returnTicketId, Guid? returnToId, string comment, DateTimeOffset? dueDate, int? sourceId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "returnTicketId", returnTicketId);
			// returnToId and dueDate may be given again at submission, under the same key names
			// CreateReturn uses.
			AppendContent(contents, "returnToId", returnToId);
			// comment and sourceId are nullable and are appended even when null.
			AppendContent(contents, "comment", comment);
			AppendContent(contents, "dueDate", dueDate);
			AppendContent(contents, "sourceId", sourceId);
                        
            var controller = "SubmitReturn";
            // SubmitReturn reads its response as a Guid, like CreateReturn.
            return SendRequest<Guid>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task<Guid> SubmitReturnAsync(Principal principal, Guid returnTicketId, Guid? returnToId, string comment, DateTimeOffset? dueDate, int? sourceId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "returnTicketId", returnTicketId);
			AppendContent(contents, "returnToId", returnToId);
			AppendContent(contents, "comment", comment);
			AppendContent(contents, "dueDate", dueDate);
			AppendContent(contents, "sourceId", sourceId);
                        
            var controller = "SubmitReturn";
            return await SendRequestAsync<Guid>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public void ClearReturn(Principal principal, Guid returnTicketId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			// ClearReturn and DeleteReturn send identical contents, principal and returnTicketId
			// only.
			AppendContent(contents, "returnTicketId", returnTicketId);
                        
            // Because the contents match DeleteReturn exactly, this string alone decides whether
            // the ticket is cleared or deleted, so it must not be copied between the two methods.
            var controller = "ClearReturn";
            SendRequest(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task ClearReturnAsync(Principal principal, Guid returnTicketId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "returnTicketId", returnTicketId);
                        
            var controller = "ClearReturn";
            await SendRequestAsync(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public void DeleteReturn(Principal principal, Guid returnTicketId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "returnTicketId", returnTicketId);
                        
            // Must differ from the ClearReturn controller string, since the appended contents are
            // the same.
            var controller = "DeleteReturn";
            SendRequest(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task DeleteReturnAsync(Principal principal, Guid returnTicketId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "returnTicketId", returnTicketId);
                        
            var controller = "DeleteReturn";
            await SendRequestAsync(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public List<ReturnItemViewDto> GetToolsAtLocation(Principal principal, Guid locationId, Guid? searchStockpointId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "locationId", locationId);
			// searchStockpointId is optional and is appended even when null.
			AppendContent(contents, "searchStockpointId", searchStockpointId);
                        
            // GetToolsAtLocation and GetMaterialsAtLocation build identical contents and read the
            // same ReturnItemViewDto list, so only this string tells them apart.
            var controller = "GetToolsAtLocation";
            return SendRequest<List<ReturnItemViewDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task<List<ReturnItemViewDto>> GetToolsAtLocationAsync(Principal principal, Guid locationId, Guid? searchStockpointId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "locationId", locationId);
			AppendContent(contents, "searchStockpointId", searchStockpointId);
                        
            var controller = "GetToolsAtLocation";
            return await SendRequestAsync<List<ReturnItemViewDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public List<ReturnItemViewDto> GetMaterialsAtLocation(Principal principal, Guid locationId, Guid? searchStockpointId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "locationId", locationId);
			AppendContent(contents, "searchStockpointId", searchStockpointId);
                        
            // Same contents as GetToolsAtLocation; only this controller string selects materials.
            var controller = "GetMaterialsAtLocation";
            return SendRequest<List<ReturnItemViewDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task<List<ReturnItemViewDto>> GetMaterialsAtLocationAsync(Principal principal, Guid locationId, Guid? searchStockpointId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "locationId", locationId);
			AppendContent(contents, "searchStockpointId", searchStockpointId);
                        
            var controller = "GetMaterialsAtLocation";
            return await SendRequestAsync<List<ReturnItemViewDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public List<PendingReturnViewDto> GetPendingReturnsAtLocation(Principal principal, Guid locationId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			// Only principal and locationId are sent; there is no status, date or draft filter for
			// this query.
			AppendContent(contents, "locationId", locationId);
                        
            // GetPendingReturnsAtLocation and GetReturnedByLocation send the same two keys and
            // read the same PendingReturnViewDto list, so this string is what separates them.
            var controller = "GetPendingReturnsAtLocation";
            return SendRequest<List<PendingReturnViewDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task<List<PendingReturnViewDto>> GetPendingReturnsAtLocationAsync(Principal principal, Guid locationId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "locationId", locationId);
                        
            var controller = "GetPendingReturnsAtLocation";
            return await SendRequestAsync<List<PendingReturnViewDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public List<PendingReturnViewDto> GetReturnedByLocation(Principal principal, Guid locationId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "locationId", locationId);
                        
            // Same contents and result type as GetPendingReturnsAtLocation; only the controller
            // differs.
            var controller = "GetReturnedByLocation";
            return SendRequest<List<PendingReturnViewDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task<List<PendingReturnViewDto>> GetReturnedByLocationAsync(Principal principal, Guid locationId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "locationId", locationId);
                        
            var controller = "GetReturnedByLocation";
            return await SendRequestAsync<List<PendingReturnViewDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public List<ReturnTicketViewDto> LoadDrafts(Principal principal, Guid? returnTicketId, Guid? userId, Guid? locationId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			// All three filters are nullable and appended without condition, so a call with every
			// filter null still sends each key, with a null value.
			AppendContent(contents, "returnTicketId", returnTicketId);
			AppendContent(contents, "userId", userId);
			AppendContent(contents, "locationId", locationId);
                        
            var controller = "LoadDrafts";
            // The result is a list of ReturnTicketViewDto, the same type GetReturns reads, even
            // when a single returnTicketId is given.
            return SendRequest<List<ReturnTicketViewDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task<List<ReturnTicketViewDto>> LoadDraftsAsync(Principal principal, Guid? returnTicketId, Guid? userId, Guid? locationId)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "returnTicketId", returnTicketId);
			AppendContent(contents, "userId", userId);
			AppendContent(contents, "locationId", locationId);
                        
            var controller = "LoadDrafts";
            return await SendRequestAsync<List<ReturnTicketViewDto>>(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public void UpdateReturnHeader(Principal principal, Guid returnTicketId, Guid returnFromId, Guid returnToId, DateTimeOffset? dueDate)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "returnTicketId", returnTicketId);
			// Here returnFromId and returnToId are both required Guids, unlike CreateReturn and
			// SubmitReturn where returnToId is nullable; only dueDate may be null.
			AppendContent(contents, "returnFromId", returnFromId);
			AppendContent(contents, "returnToId", returnToId);
			AppendContent(contents, "dueDate", dueDate);
                        
            var controller = "UpdateReturnHeader";
            // No value comes back; a caller that needs the updated header has to read it again,
            // for example through GetReturn.
            SendRequest(controller, contents, true);
            
        }//eom

        /// <inheritdoc />
        public async Task UpdateReturnHeaderAsync(Principal principal, Guid returnTicketId, Guid returnFromId, Guid returnToId, DateTimeOffset? dueDate)
        {
            var contents = GetContents();
            
            AppendContent(contents, "principal", principal);
			AppendContent(contents, "returnTicketId", returnTicketId);
			AppendContent(contents, "returnFromId", returnFromId);
			AppendContent(contents, "returnToId", returnToId);
			AppendContent(contents, "dueDate", dueDate);
                        
            var controller = "UpdateReturnHeader";
            await SendRequestAsync(controller, contents, true);
            
        }//eom


    }//eoc


}//eon
