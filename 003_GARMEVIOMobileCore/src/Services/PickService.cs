/*
 * Talks to the PickTickets endpoints to list pick tickets, the models each ticket asks for and the
 * items already picked, and to record or change picks. Read methods send page and page-size
 * parameters through GetHttp, map the DTO page to models with DataMapper and copy the paging
 * fields across. They return null when there is no response body. Write methods post, put or
 * delete and reduce the reply to its IsSuccess flag, with a null reply turned into false by the
 * catch.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Mapper;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Core.Services
{
    public class PickService: BaseService
    {
        public async Task<PagedResultSet<PickTicketModel>> GetPickTickets(PickTicketStatus status, ViewModels.PickSortType sortType, int page = 1, int pageSize = 25)
        {
            
            // Sort options map to server column names. RequestedFor and RequestedBy use the enum
            // name in lower case, so SortByRequestedFor becomes "sortbyrequestedfor". The two date
            // sorts use fixed names, and any other value sends an empty OrderBy.
            var orderBy = "";
            switch (sortType)
            {
                case ViewModels.PickSortType.SortByRequestedFor:
                case ViewModels.PickSortType.SortByRequestedBy:
                    orderBy = sortType.ToString().ToLower();
                    break;
                case ViewModels.PickSortType.SortByDateNeeded:
                    orderBy = "duedate";
                    break;
                case ViewModels.PickSortType.SortByDateRequested:
                    orderBy = "requestdate";
                    break;
            }


            var data = CreateParams(page, pageSize);

            // The status is sent as its enum name in lower case.
            data.Add("Status", $"{status.ToString().ToLower()}");
            data.Add("OrderBy", $"{orderBy}");

            var result = await GetHttp<PagedResultSet<PickTicketDto>>("PickTickets", data);

            if (result?.Response == null)
                return null;

            var results = DataMapper.Map(result.Response.Results);
            // Each returned ticket is stamped with the status it was requested under.
            foreach (var line in results.ToList())
            {
                line.TicketStatus = status;
            }

            return new PagedResultSet<PickTicketModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = results,
            };
        }

        public async Task<PagedResultSet<PickModelModel>> GetPickTicketModels(Guid ticketId, PickItemStatus itemStatus, int page = 1, int pageSize = 25)
        {
            var data = CreateParams(page, pageSize);

            var result = await GetHttp<PagedResultSet<PickModelDto>>($"PickTickets/{ticketId.ToString()}/topick", data);

            if (result?.Response == null)
                return null;


            // Make sure any clicks on 'picked' header result in pending items being pushed to list top
            var models = DataMapper.Map(result.Response.Results).OrderBy(x => x.IsPicked).ToList();
            // Skip the picked items
            if (itemStatus == PickItemStatus.Unpicked)
            {
                // OrderBy on a bool puts unpicked models (false) before picked ones (true). The
                // loop runs over a copy so models can be removed from the original list.
                // TotalRecordCount remains the server's count: a page of 25 with 10 picked returns
                // 15 models but keeps the server total.
                foreach (var model in models.ToList())
                {
                    if (model.IsPicked)
                        models.Remove(model);
                }
            }

            return new PagedResultSet<PickModelModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = models
            };
        }

        public async Task<PickModelModel> GetPickTicketModel(Guid ticketId, Guid modelId)
        {
            var result = await GetHttp<PickModelDto>($"PickTickets/{ticketId.ToString()}/topick/{modelId.ToString()}");

            if (result?.Response == null)
                return null;

            return DataMapper.Map(result.Response);
        }

        public async Task<PagedResultSet<ToolModel>> GetPickTicketItemsForModel(Guid ticketId, Guid toPickLineId, int page = 1, int pageSize = 500)
        {
            // The default page size here is 500, rather than the 25 used by the other list calls.
            var data = CreateParams(page, pageSize);

            var result = await GetHttp<PagedResultSet<PickedItemDto>>($"PickTickets/{ticketId.ToString()}/topick/{toPickLineId.ToString()}/picked", data);

            if (result?.Response == null)
                return null;

            var tools = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<ToolModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = tools,
            };
        }

        public async Task<PagedResultSet<ToolModel>> GetAllPickTicketItems(Guid ticketId, int page = 1, int pageSize = 25)
        {
            var data = CreateParams(page, pageSize);

            // Lists picked items across the whole ticket rather than for one to-pick line.
            var result = await GetHttp<PagedResultSet<PickedItemDto>>($"PickTickets/{ticketId.ToString()}/picked", data);

            if (result?.Response == null)
                return null;

            var tools = DataMapper.Map(result.Response.Results);

            return new PagedResultSet<ToolModel>
            {
                Page = result.Response.Page,
                PageSize = result.Response.PageSize,
                TotalRecordCount = result.Response.TotalRecordCount,
                Results = tools,
            };
        }

        public async Task<bool> AddPickedItemToPickModel(Guid ticketId, Guid toPickLineId, Guid itemId, Guid modelId, Guid assignedEntityId, Guid? descriptionId, int quantity = 1)
        {
            // The request links the picked item to the ticket line, to the model through MasterId
            // and to the assigned entity. The quantity defaults to 1.
            var updateData = new PickedItemRequestDto
            {
                PickedQty = quantity,
                ToPickLineId = toPickLineId,
                MasterId = modelId,

                EntityId = assignedEntityId,
                ItemId = itemId,
                DescriptionId = descriptionId
            };

            var result = await PostHttp<PickTicketStatusDto>($"PickTickets/{ticketId}/ToPick/{toPickLineId}", null, updateData);
            // A null result makes IsSuccess throw, and the catch turns that into false, so callers
            // only ever see true or false.
            try
            {
                return result.IsSuccess;
            }
            catch
            {
                return false;
            }
        }        

        public async Task<bool> SetPickModelPickedStatus(Guid ticketId, Guid toPickLineId, bool picked)
        {
            var updateData = new PickTicketModelStatusDto
            {
                Id = toPickLineId,
                Picked = picked,
                PickTicketId = $"{ticketId.ToString()}"
            };

            // Adding the inner collection copies its pair into headers. The request therefore
            // carries a picked header of "True" or "False" from bool.ToString, alongside the same
            // flag in the body.
            var headers = new NameValueCollection
            {
                {
                    new NameValueCollection
                        {
                            {"picked", picked.ToString() }
                        }
                    }
            };
            var result = await PostHttp<PickTicketStatusDto>($"PickTickets/{ticketId}/ToPick/{toPickLineId}/setpicked", headers, updateData);
            try
            {
                return result.IsSuccess;
            }
            catch
            {
                return false;
            }
        }

        public async Task<bool> SetPickedLineQuantity(Guid pickTicketId, Guid toPickLineId, Guid pickedLineId, int quantity)
        {
            
            // Only the new quantity is sent; the URL identifies the picked line.
            var updateData = new PickedItemUpdateDto

            {
                PickedQty = quantity
            };

            var result = await PutHttp<PickTicketStatusDto>($"PickTickets/{pickTicketId}/ToPick/{toPickLineId}/picked/{pickedLineId}", null, updateData);

            try
            {
                return result.IsSuccess;
            }
            catch
            {
                return false;
            }
        }
        

        public async Task<bool> DeletePickedLine(Guid pickTicketId, Guid toPickLineId, Guid pickedLineId)
        {
            // The DELETE sends no body; the ticket, line and picked line ids are all in the URL.
            var result = await DeleteHttp<PickTicketStatusDto>($"PickTickets/{pickTicketId}/ToPick/{toPickLineId}/picked/{pickedLineId}");

            try
            {
                return result.IsSuccess;
            }
            catch
            {
                return false;
            }
        }


        public async Task<bool> SetPickTicketStatus(Guid pickTicketId, PickTicketStatus status)
        {


            // The new status is placed in the URL as its enum name, with no headers and no body.
            var result = await PostHttp<DefaultResponseDto>($"PickTickets/{pickTicketId}/status/{status.ToString()}", null, null);

            try
            {
                return result.IsSuccess;
            }
            catch
            {
                return false;
            }
        }
    }
}
