// Part of the stand-in server (stubs/Server) for the app's two back-ends: core RPC methods
// (POST /{Service}/{Method}, answered in ResponseObject) other than the sessions ones, which are in
// Sessions.cs.
using System.Linq;
using GARMEVIO.Entities.Contracts;
using Microsoft.AspNetCore.Routing;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    public static class Rpc
    {
        public static void Map(IEndpointRouteBuilder api)
        {
            // The clients of these two send no token (their remotes pass includeAuthToken false),
            // so they are served anonymous; a token that is sent must still be live.
            MapRpc(api, "OrgSettingsService", "GetOrgSettings", c => c.Store.OrgSettings, anonymous: true);

            // The org's locations, for the app to build the tree by ParentId.
            MapRpc(api, "EntitiesService", "GetOrgEntityTreeDtos", c =>
            {
                var includeInactive = c.Arg<bool>("includeInactive");
                return c.Store.Locations
                    .Where(l => !l.Deleted && (includeInactive || !l.Inactive))
                    .OrderBy(l => l.Description)
                    .Select(l => new EntityTreeDto
                    {
                        Id = l.Id, Number = l.Number, Description = l.Description, IsStockpoint = l.IsStockpoint,
                        ParentId = l.ParentId, StockpointId = l.StockpointId, Inactive = l.Inactive
                    })
                    .ToList();
            }, anonymous: true);
        }
    }
}
