/*
 * Posts a list request to Lists/GetItems and returns the response body deserialized as whatever
 * type the caller names.
 */
using System;
using GARMEVIO.Mobile.Core.DataModels;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Mapper;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Mobile.Shared.Model;
using GARMEVIO.Mobile.Shared.Dto.EquipmentUsageLog;

namespace GARMEVIO.Mobile.Core.Services
{
    public class ListsService : BaseService
    {
        public async Task<T> GetListItems<T>(ListsRequestModel model)
        {
            var result = await PostHttp<T>("Lists/GetItems", null, model);
            return result.Response;
        }
    }
}
