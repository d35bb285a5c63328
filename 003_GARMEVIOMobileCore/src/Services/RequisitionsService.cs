/*
 * Reads and writes requisition tickets through two channels. REST calls on BaseService handle
 * ticket lists, single tickets, items, saving and deleting. A resolved IRequisitionRequestService
 * handles requisition requests and their browser items. Results from either channel become ticket
 * or item models through DataMapper. Saving chooses PUT or POST by whether the ticket has an Id,
 * submitting is a save with the status set to Submitted first, and empty Guids on items are
 * replaced with null before the items are mapped.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Mapper;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Mobile.Core.Services
{
    public class RequisitionsService : BaseService
    {

        /// <summary>
        /// Resolved once in the constructor from AppInfo.CoreApiService. The request lookups call
        /// it directly with a null first argument instead of going through HTTP.
        /// </summary>
        GARMEVIO.Requisitions.Contracts.IRequisitionRequestService _requisitionRequestService;

        public RequisitionsService()
        {
            _requisitionRequestService = AppInfo.CoreApiService.Resolve<GARMEVIO.Requisitions.Contracts.IRequisitionRequestService>();
        }

        public async Task<Shared.Model.PagedResultSet<RequisitionTicketModel>> GetRequisitionsTickets(int page = 1, int pageSize = 25)
        {
            var querryString = CreateParams(page, pageSize);
            // Adds Open=true alongside the paging parameters, so the list request carries an
            // open-tickets filter.
            querryString.Add("Open", "true");

            var results = await GetHttp<Shared.Model.PagedResultSet<RequisitionDto>>("Requisitions", querryString);
            if (results?.Response == null) return null;

            var list = DataMapper.Map(results.Response.Results);

            var retValue = new Shared.Model.PagedResultSet<RequisitionTicketModel>
            {
                Page = results.Response.Page,
                PageSize = results.Response.PageSize,
                TotalRecordCount = results.Response.TotalRecordCount,
                Results = list
            };
            return retValue;
        }
        public async Task<RequisitionTicketModel> GetRequisitionsTicket(Guid id)
        {
            var response = await GetHttp<RequisitionDto>(string.Format("/Requisitions/{0}", id));
            if (response?.Response == null) return null;

            return DataMapper.Map(response.Response);
        }
        public async Task<RequisitionTicketModel> GetRequisitionsRequestById(Guid id)
        {
            var response = await _requisitionRequestService.GetRequisitionRequestByHeaderIdAsync(null, id);
            if (response == null) return null;

            return DataMapper.Map(response);
        }
        public async Task<LocationDefault> GetDefaultFromLocation()
        {
            var id = Guid.NewGuid();
            var response = await GetHttp<LocationDefault>(string.Format("/requisitions/defaultFromLocation/{0}", id));
            if (response?.Response == null) return null;

            return response.Response;
        }

        /// <summary>
        /// The default page size here is 500 rather than the 25 used by the other paged calls.
        /// </summary>
        public async Task<Shared.Model.PagedResultSet<RequisitionTicketItemModel>> GetRequisitionsTicketItems(Guid id, int page = 1, int pageSize = 500)
        {
            var querryString = CreateParams(page, pageSize);
            var results = await GetHttp<Shared.Model.PagedResultSet<RequisitionItemDto>>(string.Format("Requisitions/{0}/Items", id), querryString);
            if (results?.Response == null) return null;

            var list = DataMapper.Map(results.Response.Results);

            var retValue = new Shared.Model.PagedResultSet<RequisitionTicketItemModel>
            {
                Page = results.Response.Page,
                PageSize = results.Response.PageSize,
                TotalRecordCount = results.Response.TotalRecordCount,
                Results = list
            };
            return retValue;
        }

        public async Task<Shared.Model.PagedResultSet<RequisitionTicketItemModel>> GetRequisitionsBrowserItems(Guid id)
        {
            var results = await _requisitionRequestService.GetRequisitionRequestItemsAsync(null, id);
            if (results == null) return null;

            var list = DataMapper.Map(results);

            // The contract returns an unpaged list, so a result set is built around it.
            // TotalRecordCount is the list length, while Page 0 and PageSize 25 are fixed. For
            // example, 40 items give TotalRecordCount 40 with PageSize 25.
            var retValue = new Shared.Model.PagedResultSet<RequisitionTicketItemModel>
            {
                Page = 0,
                PageSize = 25,
                TotalRecordCount = list.Count,
                Results = list
            };
            return retValue;
        }

        public async Task<RequisitionTicketModel> SaveRequisitionsTicket(RequisitionTicketModel ticket)
        {

            var dto = DataMapper.Map(ticket);
            // FixTicketItemGuids changes ticket.ItemList in place, so the caller's model is
            // altered as well as the DTO.
            dto.Items = DataMapper.Map(FixTicketItemGuids(ticket.ItemList));


            // A ticket with an Id is updated with PUT at Requisitions/{id}, and one without is
            // created with POST. Either way the server's returned ticket is mapped back.
            var response = await(ticket.Id.HasValue ?
                PutHttp<RequisitionDto>(string.Format("Requisitions/{0}", ticket.Id), null, dto) :
                PostHttp<RequisitionDto>("Requisitions", null, dto));
            if (response?.Response == null) return null;
            return DataMapper.Map(response.Response);

        }

        public async Task<bool> SubmitRequisitionsTicket(RequisitionTicketModel ticket)
        {
            // The status is set on the caller's model before saving, so it stays Submitted even if
            // the save returns null. Success means only that a saved ticket came back.
            ticket.StatusType = RequisitionStatus.Submitted;
            return (await SaveRequisitionsTicket(ticket)) != null;
        }
        public async Task<bool> DeleteRequisitionsTicket(RequisitionTicketModel ticket)
        {
            // Deletes by the ticket's Id, and the result is the wrapper's IsSuccess flag.
            var response = await DeleteHttp<DefaultResponseDto>(string.Format("Requisitions/{0}", ticket.Id));
            return response.IsSuccess;
        }

        private List<RequisitionTicketItemModel> FixTicketItemGuids(List<RequisitionTicketItemModel> itemList)
        {
            // Each of the three optional ids is set to null when it equals Guid.Empty, so an unset
            // id is sent as null. The list is modified in place and the same instance is returned.
            for (int i = 0; i < itemList.Count; i++)
            {
                if (itemList[i].RequisitionId == Guid.Empty)
                    itemList[i].RequisitionId = null;
                if (itemList[i].DescriptionId == Guid.Empty)
                    itemList[i].DescriptionId = null;
                if (itemList[i].ModelId == Guid.Empty)
                    itemList[i].ModelId = null;
            }
            return itemList;
        }
    }
}
