/*
 * Declares session calls: building a SessionAuthDto from credentials with or without a JWT,
 * deleting sessions by id or token, listing active sessions, setting a pinned location or time
 * offset on a session, and issuing one-time tokens. Each has an Async twin.
 */
#region Using Statements
using GARMEVIO.Users.Client;
#region System
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
#endregion
#endregion //Using Statements


namespace GARMEVIO.Users.Contracts
{
    public interface ISessionsService
    {
        SessionAuthDto CreateSessionResultFromJwt(string jwt, SessionCredentialsDto credentials);
        Task<SessionAuthDto> CreateSessionResultFromJwtAsync(string jwt, SessionCredentialsDto credentials);
        SessionAuthDto CreateSessionResult(SessionCredentialsDto credentials);
        Task<SessionAuthDto> CreateSessionResultAsync(SessionCredentialsDto credentials);
        void SendReset(string email);
        Task SendResetAsync(string email);
        SelfDto Self(Principal p);
        /// <summary>
        /// SelfAsync defaults its Principal to null while Self requires one. The default applies
        /// only to calls made through this interface type.
        /// </summary>
        Task<SelfDto> SelfAsync(Principal p = null);
        void Delete(Guid sessionId, Guid? deletedById);
        Task DeleteAsync(Guid sessionId, Guid? deletedById);
        /// <summary>
        /// Delete is overloaded on a Guid id versus a string token. Only the string form defaults
        /// deletedById to null, so Delete(token) compiles while Delete(id) needs both arguments,
        /// and DeleteAsync(string, Guid?) has no default.
        /// </summary>
        void Delete(string sessionToken, Guid? deletedById = null);
        Task DeleteAsync(string sessionToken, Guid? deletedById);
        void BeginDelete(Guid sessionId);
        Task BeginDeleteAsync(Guid sessionId);
        List<SessionViewDto> GetActiveSessions(string orgId, Source? source);
        Task<List<SessionViewDto>> GetActiveSessionsAsync(string orgId, Source? source);
        /// <summary>
        /// A pinned location can be set through a Principal, a session token or a session id.
        /// pinnedLocationId is nullable on all three, so null is a legal argument to each.
        /// </summary>
        void SetSessionPinnedLocationId(Principal P, Guid? pinnedLocationId);
        Task SetSessionPinnedLocationIdAsync(Principal P, Guid? pinnedLocationId);
        void SetSessionPinnedLocation(string sessionToken, Guid? pinnedLocationId);
        Task SetSessionPinnedLocationAsync(string sessionToken, Guid? pinnedLocationId);
        void SetSessionPinnedLocationById(Guid sessionId, Guid? pinnedLocationId);
        Task SetSessionPinnedLocationByIdAsync(Guid sessionId, Guid? pinnedLocationId);
        /// <summary>
        /// expiryMinutes is a plain int, so zero and negative values compile; the signature does
        /// not say how they are treated.
        /// </summary>
        string CreateOneTimeToken(Principal p, int expiryMinutes);
        Task<string> CreateOneTimeTokenAsync(Principal p, int expiryMinutes);
        void SetSessionTimeOffset(Principal p, double? timeOffset);
        Task SetSessionTimeOffsetAsync(Principal p, double? timeOffset);
    }

}
