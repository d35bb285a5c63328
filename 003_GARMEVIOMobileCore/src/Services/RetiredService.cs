/*
 * Wraps two Reinstate endpoints: one fetches a retired item by id as a RetiredItemModel, and one
 * posts a lost-and-found reinstatement for a user.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Mapper;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Mobile.Core.Services
{
    public class RetiredService : BaseService
    {
        public async Task<RetiredItemModel> GetReinstateToEntity(Guid id)
        {
            var response = await GetHttp<RetiredItemModel>(string.Format("Reinstate/{0}", id));
            if (response?.Response == null) return null;
            return response.Response;
        }

        public async Task ReinstateTool(LostFoundReinstatementDto lostFound, Guid userId)
        {
            // The user id goes in the route and the reinstatement DTO in the body. The bool reply
            // is discarded, so the caller is not told the outcome.
            await PostHttp<bool>(string.Format("Reinstate/ReinstateTool/{0}", userId), null, lostFound);

        }

      
    }
}
