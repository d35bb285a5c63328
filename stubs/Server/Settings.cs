// Part of the stand-in server (stubs/Server) for the app's two back-ends: what SETTINGS reads
// through the core RPC (UserPreferencesViewModel's UserPreferencesService/Get). The preferences are
// the ones `POST Users/Preferences` (Lookups.cs) saves on the user.
using GARMEVIO.Users.Contracts;
using Microsoft.AspNetCore.Routing;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    public static class Settings
    {
        public static void Map(IEndpointRouteBuilder api)
        {
            MapRpc(api, "UserPreferencesService", "Get", c => new UserPreferences
            {
                OrgId = Store.OrgId,
                UserId = c.User.Id,
                AutoCheckExpressCheckInLines = c.User.Preferences.AutoCheckExpressCheckInLines
            });
        }
    }
}
