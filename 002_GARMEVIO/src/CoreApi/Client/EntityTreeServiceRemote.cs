/*
 * Forwards IEntityTreeService calls through ApiClientBase in the same way as
 * EntitiesServiceRemote. Each method fills a contents object with named arguments via
 * AppendContent, picks a literal action, and calls SendRequest or SendRequestAsync. Every
 * operation has a synchronous version and an async version with matching bodies.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Stock.Contracts;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
   public class EntityTreeServiceRemote : ApiClientBase , IEntityTreeService
   {
      public EntityTreeServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "EntityTreeService";
        }
        /// <summary>
        /// The whole orgIds list goes in one request under "orgIds". Nothing here loops per org,
        /// and no result is returned.
        /// </summary>
        public void Run(List<String> orgIds) 
        {
            var contents = GetContents();
            AppendContent(contents, "orgIds", orgIds);
            var action = "Run";
            SendRequest(action, contents);
        }

        public async Task RunAsync(List<String> orgIds) 
        {
            var contents = GetContents();
            AppendContent(contents, "orgIds", orgIds);
            var action = "Run";
            await SendRequestAsync(action, contents);
        }
        /// <summary>
        /// The Guid list comes from SendRequest&lt;List&lt;Guid&gt;&gt;. includeCurrentStockpoint
        /// is appended even when it is false, so all three keys are always passed.
        /// </summary>
        public List<System.Guid> VisibleStockpoints(string orgId, System.Guid pinnedLocationId, Boolean includeCurrentStockpoint) 
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "pinnedLocationId", pinnedLocationId);
            AppendContent(contents, "includeCurrentStockpoint", includeCurrentStockpoint);
            var action = "VisibleStockpoints";
            return SendRequest<List<System.Guid>>(action, contents);
        }

        public async Task<List<System.Guid>> VisibleStockpointsAsync(string orgId, System.Guid pinnedLocationId, Boolean includeCurrentStockpoint) 
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "pinnedLocationId", pinnedLocationId);
            AppendContent(contents, "includeCurrentStockpoint", includeCurrentStockpoint);
            var action = "VisibleStockpoints";
            return await SendRequestAsync<List<System.Guid>>(action, contents);
        } 
   }
}
