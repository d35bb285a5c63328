/*
 * Gives the app count-ticket operations along two routes. Reading, populating and saving count
 * lines go to an ICountInvService taken from AppInfo.CoreApiService. Verify tickets, their item
 * summaries and their line items are created, read, changed and deleted over HTTP under the
 * CountTickets endpoint. The HTTP methods share one pattern: build query parameters and a request
 * DTO, call the BaseService helper, return null when the reply has no body, and otherwise turn the
 * DTO into a model with DataMapper. The unverify methods instead return only the success flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading.Tasks;
using GARMEVIO.Count.Contracts;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Mapper;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Model;
using GARMEVIO.Stock.Contracts;
using DataMapper = GARMEVIO.Mobile.Core.Mapper.DataMapper;
using CountTicketDto = GARMEVIO.Mobile.Shared.Dto.CountTicketDto;

namespace GARMEVIO.Mobile.Core.Services
{
    public class TicketService : BaseService
    {
        private ICountInvService _countInvService;

        public TicketService()
        {
            // Resolved once per instance, so every in-process call goes to the same service
            // object.
            _countInvService = AppInfo.CoreApiService.Resolve<ICountInvService>();
        }

        public CountTicket GetTicket(Guid countTicketId)
        {
            // Passes null as the first argument and looks the ticket up by its id alone.
            return _countInvService.GetTicket(null, countTicketId);
        }

        public async Task<CountLineViewDto> PopulateLineView(string orgId, CountLine countLine, InventoryKey inventoryKey)
        {
            var result = await _countInvService.PopulateLineViewAsync(orgId, countLine, inventoryKey);

            return result;
        }

        public async Task SaveCountLines(string orgId, Guid userId, string userDescription, CountTicket ticket, List<ToCountViewDto> toCountViews,
            List<CountLineViewDto> lineViews, List<InventoryKey> deletedInvKeys, List<Guid> deletedLineIds)
        {
            // Hands the whole edit set to the inner service in one call, so new and changed views
            // travel together with the deleted inventory keys and line ids.
            await _countInvService.SaveAsync(orgId, userId, userDescription, ticket, toCountViews, lineViews, deletedInvKeys, deletedLineIds);
        }

        public async Task<VerifyTicketModel> CreateSelfVerifyTicket()
        {
            // The user id from the stored settings is used as the entity, so the ticket is raised
            // against the current user.
            return await CreateVerifyTicket(_dataRepository.GetSettings().UserId);
        }
        public async Task<VerifyTicketModel> CreateVerifyTicket(Guid entityId)
        {
            var queryParams = CreateParams();
            // Sends Prepopulate=true. CreateManualTicket posts to the same endpoint with false and
            // a summary.
            queryParams.Add("Prepopulate", "true");
            var ticketRequest = new CountTicketRequestDto
            {
                EntityId = entityId,
            };

            var response = await PostHttp<CountTicketDto>("CountTickets", queryParams, ticketRequest);

            // Returns null when the reply has no body or reports failure; only a successful body
            // is mapped.
            if (response != null && response.Response == null || !response.IsSuccess)
                return null;

            var model = DataMapper.MapVerifyTicket(response.Response);
            return model;
        }

        public async Task<PagedResultSet<VerifyTicketModel>> GetVerifyTickets(int page = 1, int pageSize = 25)
        {
            var queryParams = CreateParams(page, pageSize);
            // Asks only for open tickets. With the defaults this is page 1 of 25 tickets, and the
            // server's paging figures are copied into the returned set.
            queryParams.Add("Open", "true");
            var response = await GetHttp<PagedResultSet<CountTicketDto>>("CountTickets", queryParams);

            if (response != null && response.Response == null)
                return null;

            var tickets = DataMapper.Map(response.Response.Results);
            return new PagedResultSet<VerifyTicketModel>
            {
                Page = response.Response.Page,
                PageSize = response.Response.PageSize,
                TotalRecordCount = response.Response.TotalRecordCount,
                Results = tickets
            };
        }

        public async Task<PagedResultSet<VerifyTicketItemModel>> GetVerifyTicketItems(Guid id, int page = 1, int pageSize = 1500)
        {
            var queryParams = CreateParams(page, pageSize);
            // Both item kinds are requested in one comma-separated value, together with their
            // lines. The default page size of 1500 returns up to that many summaries per call.
            queryParams.Add("itemType", "Unique, Quantity");
            queryParams.Add("showLines", "true");
            var response = await GetHttp<PagedResultSet<CountTicketItemSummaryDto>>($"CountTickets/{id}/CountSummaries", queryParams);

            if (response != null && response.Response == null)
                return null;
            var items = DataMapper.Map(response.Response.Results);
            return new PagedResultSet<VerifyTicketItemModel>
            {
                Page = response.Response.Page,
                PageSize = response.Response.PageSize,
                TotalRecordCount = response.Response.TotalRecordCount,
                Results = items
            };
        }

        public async Task<VerifyTicketItemModel> GetVerifyTicketItem(Guid ticketId, string lineHash)
        {
            // This lookup of a single summary builds a bare collection rather than calling
            // CreateParams, so only showLines is sent.
            var queryParams = new NameValueCollection()
            {
                { "showLines", "true" }
            };

            var response = await GetHttp<CountTicketItemSummaryDto>($"CountTickets/{ticketId}/CountSummaries/{lineHash}", queryParams);

            if (response != null && response.Response == null)
                return null;

            return DataMapper.Map(response.Response);
            
        }

        public async Task<VerifyTicketItemLineModel> GetVerifyTicketLineItem(Guid ticketId, Guid lineId)
        {
            // Reads one line item of a ticket, with no query parameters.
            var response = await GetHttp<CountTicketItemLineSummaryDto>($"CountTickets/{ticketId}/LineItems/{lineId}");

            if (response != null && response.Response == null)
                return null;

            return DataMapper.Map(response.Response);

        }

        public async Task<VerifyTicketItemLineModel> VerifyItem(Guid countTicketid, Guid itemId, string lineHash, string note = "", int count = 1)
        {
            // An explicit null would bypass the empty-string default, so it is replaced here
            // before the request is sent.
            if(note == null)
                note = "";

            var itemRequest = new CountTicketItemDto
            {
                Id = itemId,
                CountTicketId = countTicketid,
                Count = count,
                InventoryKeyHash = lineHash,
                Note = note
            };
            var response = await PostHttp<CountTicketItemLineSummaryDto>($"CountTickets/{countTicketid}/LineItems", requestBody: itemRequest);

            if (response != null && response.Response == null)
                return null;
            return DataMapper.Map(response.Response);
        }

        public async Task<VerifyTicketItemLineModel> UpdateVerifyLineItem(Guid lineId, Guid ticketId, string lineHash, string note = null, int count = 1)
        {
            if(note == null)
                note = "";
            // The ticket and line ids travel in the URL of this PUT, so the body carries only the
            // count, hash and note.
            var itemRequest = new CountTicketItemDto
            {
                Count = count,
                InventoryKeyHash = lineHash,
                Note = note
            };
            var response = await PutHttp<CountTicketItemLineSummaryDto>($"CountTickets/{ticketId}/LineItems/{lineId}", requestBody: itemRequest);

            if (response != null && response.Response == null)
                return null;
            return DataMapper.Map(response.Response);
        }

        public async Task<bool> UnVerifyUniqueItem(Guid ticketId, string lineHash)
        {
            // Unique items are removed by their summary hash. UnVerifyQuantityItem calls the same
            // route with an item id, and UnVerifyQuantityLine removes a single line item instead.
            var response = await DeleteHttp<DefaultResponseDto>($"CountTickets/{ticketId}/CountSummaries/{lineHash}");
            // Only the success flag is returned; the body is ignored.
            return response.IsSuccess;
        }

        public async Task<bool> UnVerifyQuantityItem(Guid ticketId, string itemId)
        {
            var response = await DeleteHttp<DefaultResponseDto>($"CountTickets/{ticketId}/CountSummaries/{itemId}");
            return response.IsSuccess;
        }

        public async Task<bool> UnVerifyQuantityLine(Guid ticketId, Guid itemId)
        {
            var response = await DeleteHttp<DefaultResponseDto>($"CountTickets/{ticketId}/LineItems/{itemId}");
            return response.IsSuccess;
        }

        public async Task<CountTicketModel> CreateManualTicket(Guid entityId, string summary)
        {
            var queryParams = CreateParams();
            queryParams.Add("Prepopulate", "false");
            var ticketRequest = new CreateCountTicketRequestDto
            {
                EntityId = entityId,
                Summary = summary,
            };

            var response = await PostHttp<CountTicketDto>("CountTickets", queryParams, ticketRequest);

            // Uses the same null rules as CreateVerifyTicket, but maps the body to a
            // CountTicketModel rather than a verify model.
            if (response != null && response.Response == null || !response.IsSuccess)
                return null;

            var model = DataMapper.MapCountTicket(response.Response);
            return model;
        }

        public async Task<VerifyTicketItemLineModel> AddItemToCountTicket(Guid itemId, Guid countTicketId, string itemHash, int count, string note = "")
        {
            var queryParams = CreateParams();

            // The ticket id is sent both in the route and as a query parameter.
            queryParams.Add("countTicketId", countTicketId.ToString());
            var itemRequest = new CountTicketItemDto
            {
                Id = itemId,
                CountTicketId = countTicketId,
                InventoryKeyHash = itemHash,
                Count = count,
                Note = note ?? ""
            };

            var response = await PostHttp<CountTicketItemLineSummaryDto>($"CountTickets/{countTicketId}/LineItems", queryParams, itemRequest);

            // Returns null on a missing body or a failed call; otherwise the created line is
            // mapped.
            if (response != null && response.Response == null || !response.IsSuccess)
                return null;

            var model = DataMapper.Map(response.Response);
            return model;
        }

        public async Task<VerifyTicketItemLineModel> MarkItemState(Guid id, string lineHash, bool markState)
        {
            var request = new MarkVerifyTicketItemRequestDto
            {
                IsVerified = markState,
            };

            // markState is sent as IsVerified to the summary named by lineHash, so the same call
            // can both verify an item and clear it.
            var response = await PutHttp<CountTicketItemLineSummaryDto>($"CountTickets/{id}/Verified/{lineHash}", requestBody: request);

            if (response != null && response.Response == null)
                return null;

            return DataMapper.Map(response.Response);
        }
    }
}
