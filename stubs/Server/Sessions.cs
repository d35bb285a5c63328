// Part of the stand-in server (stubs/Server) for the app's two back-ends: sign-in and sessions as
// UserService, LoginViewModel and PlatformLoginViewModel call them (mobile REST routes and the core
// RPC SessionsService). The stand-in is also the licence server and grants no licence: every
// licence list it answers is empty.
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Shared.Dto;
using GARMEVIO.Users.Contracts;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;
using static Stubs.Server.StubServer;

namespace Stubs.Server
{
    public static class Sessions
    {
        public const string WrongCredentials = "The email or password you entered is incorrect.";
        public const string NoLicence = "You do not have a license for this application.";

        public static void Map(IEndpointRouteBuilder api)
        {
            // A user whose org signs in through an identity provider is redirected to the sign-in
            // page's single sign-on form (on the sign-in port of the host asked); others are not.
            MapRest(api, "POST", "/sessions/identityproviderinformation", c =>
            {
                var user = c.Store.FindUser((string)c.Body<JObject>()?["email"]);
                return new IdentityProviderInformationDto
                {
                    SamlRedirectUrl = user?.SignsInThroughIdentityProvider == true ? $"{c.Http.Request.Scheme}://{c.Http.Request.Host.Host}:{SignInPort}/authorize?sso=true" : null
                };
            }, anonymous: true);

            // "sessions" (licence look-up) and "Sessions" (session for the chosen source): routes
            // match case-insensitively, so one route serves both.
            MapRest(api, "POST", "/sessions", SignIn, anonymous: true);

            // A swap moves the session to the new source, answered as a login is: a new token and
            // no licences. The old token is no longer accepted.
            MapRest(api, "POST", "/Sessions/Swap", c =>
            {
                var swap = c.Body<SessionSwapDto>();
                var old = c.Store.SessionOf(swap?.CurrentToken);
                if (old == null) return Unauthorised();
                c.Store.Sessions.Remove(old.Token);
                var user = c.Store.UserOf(old);
                var session = c.Store.NewSession(user, swap.NewSourceId, old.DeviceId);
                session.TimeOffset = old.TimeOffset;
                return new UserPermissionsDto { Id = session.SessionId, Token = session.Token, User = UserAnswer(user), Licenses = NoLicences() };
            });

            MapRest(api, "POST", "/sessions/userinfobytoken", c =>
            {
                var session = c.Store.SessionOf(c.Body<UserInfoByTokenDto>()?.Token);
                return session == null ? Unauthorised() : UserAnswer(c.Store.UserOf(session));
            });

            // No brand theme: the app keeps its default one.
            MapRest(api, "GET", "/Themes/SageTheme", c => null, anonymous: true);

            MapRpc(api, "SessionsService", "Self", c =>
            {
                var user = c.User;
                var employee = c.Store.Employee(user.Id);
                return new SelfDto
                {
                    OrgId = Store.OrgId,
                    Email = user.Email,
                    EntityId = user.Id,
                    FirstName = employee?.FirstName,
                    LastName = employee?.LastName,
                    UserName = user.UserName,
                    UserId = user.Id,
                    AssignedToId = user.AssignedToId,
                    SessionId = c.Session.SessionId,
                    PinnedLocationId = c.Session.PinnedLocationId
                };
            });

            MapRpc(api, "SessionsService", "SetSessionTimeOffset", c =>
            {
                c.Session.TimeOffset = c.Arg<double?>("timeOffset");
                return null;
            });

            MapRpc(api, "SessionsService", "SetSessionPinnedLocationId", c =>
            {
                c.Session.PinnedLocationId = c.Arg<Guid?>("pinnedLocationId") ?? Guid.Empty;
                return null;
            });

            MapRpc(api, "SessionsService", "DeleteSessionByToken", c =>
            {
                var token = c.Arg<string>("sessionToken");
                if (token != null) c.Store.Sessions.Remove(token);
                return null;
            });
        }

        static object SignIn(Call c)
        {
            var credentials = c.Body<ApiCredentialsDto>();
            var user = c.Store.FindUser(credentials?.Email);
            if (user == null) return Error(401, WrongCredentials);
            // Found: the account is known here, so the app tries no other cluster.
            if (user.Password != credentials.Password) return Error(401, WrongCredentials, true);

            var session = c.Store.NewSession(user, credentials.SourceId, credentials.DeviceId);
            session.TimeOffset = credentials.TimeOffset;
            return new UserPermissionsDto
            {
                Id = session.SessionId,
                Token = session.Token,
                User = UserAnswer(user),
                Licenses = NoLicences()
            };
        }

        public static UserPermissionUserDto UserAnswer(User user) => new UserPermissionUserDto
        {
            Id = user.Id,
            OrgId = Store.OrgId,
            Permissions = user.Permissions,
            Licenses = NoLicences(),
            Flags = new Dictionary<string, string>()
        };

        /// <summary>The licence server's answer for every user: no licence.</summary>
        static List<UserLicensesDto> NoLicences() => new List<UserLicensesDto>();
    }
}
