/*
 * Forwards session calls to the remote SessionsService through ApiClientBase: creating sessions
 * from credentials or a JWT, reading the caller, deleting sessions, and setting per-session values
 * such as pinned location and time offset. Each method builds a fresh contents dictionary with
 * GetContents, adds its arguments under literal keys with AppendContent, and calls SendRequest or
 * SendRequestAsync with a method name and a flag. The flag is false only for CreateSessionResult
 * and SendReset and true for every other call. Each sync method has an async twin that must send
 * identical keys and method names.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class SessionsServiceRemote : ApiClientBase, ISessionsService
    {
        public SessionsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // Set once after the base constructor; every method on this instance shares this
            // value.
            this.ServiceName = "SessionsService";
        }


        	/// <summary>
        	/// This method and CreateSessionResult both return SessionAuthDto, but this one also
        	/// sends the jwt string and passes true as the flag, where CreateSessionResult passes
        	/// false.
        	/// </summary>
        	public SessionAuthDto CreateSessionResultFromJwt(string jwt, GARMEVIO.Users.Contracts.SessionCredentialsDto credentials)
			{
	            Dictionary<string, string> contents = GetContents();
            
				// Key order follows the parameter order, and each value is added under its own
				// name. The keys, not the C# names, are what the request carries.
				AppendContent<string>(contents, "jwt", jwt);
				AppendContent<GARMEVIO.Users.Contracts.SessionCredentialsDto>(contents, "credentials", credentials);
				string method = "CreateSessionResultFromJwt";
				return SendRequest<SessionAuthDto>(method, contents, true);
			}
                public async System.Threading.Tasks.Task<SessionAuthDto> CreateSessionResultFromJwtAsync(string jwt, GARMEVIO.Users.Contracts.SessionCredentialsDto credentials)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<string>(contents, "jwt", jwt);
				AppendContent<GARMEVIO.Users.Contracts.SessionCredentialsDto>(contents, "credentials", credentials);
				string method = "CreateSessionResultFromJwt";
				return await SendRequestAsync<SessionAuthDto>(method, contents, true);
			}
        
        
        	/// <summary>
        	/// Only the credentials are sent, under the key "credentials", the same key
        	/// CreateSessionResultFromJwt uses.
        	/// </summary>
        	public SessionAuthDto CreateSessionResult(GARMEVIO.Users.Contracts.SessionCredentialsDto credentials)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Contracts.SessionCredentialsDto>(contents, "credentials", credentials);
				string method = "CreateSessionResult";
				// False here, unlike most calls in this class. Changing it makes this call send
				// the same flag as the authenticated-looking calls around it, so keep the sync and
				// async versions matching.
				return SendRequest<SessionAuthDto>(method, contents, false);
			}
                public async System.Threading.Tasks.Task<SessionAuthDto> CreateSessionResultAsync(GARMEVIO.Users.Contracts.SessionCredentialsDto credentials)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Contracts.SessionCredentialsDto>(contents, "credentials", credentials);
				string method = "CreateSessionResult";
				return await SendRequestAsync<SessionAuthDto>(method, contents, false);
			}
        
        
        	/// <summary>
        	/// Sends only the email string and reads nothing back. Together with
        	/// CreateSessionResult, it is one of only two calls in this class that pass false.
        	/// </summary>
        	public void SendReset(string email)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<string>(contents, "email", email);
				string method = "SendReset";
SendRequest(method, contents, false);
			}
                public async System.Threading.Tasks.Task SendResetAsync(string email)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<string>(contents, "email", email);
				string method = "SendReset";
				await SendRequestAsync(method, contents, false);
			}
        
        
        	public SelfDto Self(GARMEVIO.Users.Client.Principal p)
			{
	            Dictionary<string, string> contents = GetContents();
            
				// The key is the lower-case "p", while SetSessionPinnedLocationId uses "P" and
				// other methods use "principal". The keys are case-sensitive strings, so each must
				// be kept exactly as written.
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				string method = "Self";
				return SendRequest<SelfDto>(method, contents, true);
			}
                public async System.Threading.Tasks.Task<SelfDto> SelfAsync(GARMEVIO.Users.Client.Principal p)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				string method = "Self";
				return await SendRequestAsync<SelfDto>(method, contents, true);
			}
        
        
        	/// <summary>
        	/// There are two Delete overloads, one by Guid and one by string token. They share a C#
        	/// name but map to different remote method names.
        	/// </summary>
        	public void Delete(System.Guid sessionId, System.Nullable<System.Guid> deletedById)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<System.Guid>(contents, "sessionId", sessionId);
				// The nullable Guid is appended as System.Nullable<Guid>, so a null deletedById is
				// still handed to AppendContent rather than skipped.
				AppendContent<System.Nullable<System.Guid>>(contents, "deletedById", deletedById);
				string method = "Delete";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task DeleteAsync(System.Guid sessionId, System.Nullable<System.Guid> deletedById)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<System.Guid>(contents, "sessionId", sessionId);
				AppendContent<System.Nullable<System.Guid>>(contents, "deletedById", deletedById);
				string method = "Delete";
				await SendRequestAsync(method, contents, true);
			}
        
        
        	/// <summary>
        	/// This overload sends the token under "sessionToken" and calls DeleteSessionByToken
        	/// instead of Delete. The different method string is what separates it from the Guid
        	/// overload on the remote side.
        	/// </summary>
        	public void Delete(string sessionToken, System.Nullable<System.Guid> deletedById)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<string>(contents, "sessionToken", sessionToken);
				AppendContent<System.Nullable<System.Guid>>(contents, "deletedById", deletedById);
				string method = "DeleteSessionByToken";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task DeleteAsync(string sessionToken, System.Nullable<System.Guid> deletedById)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<string>(contents, "sessionToken", sessionToken);
				AppendContent<System.Nullable<System.Guid>>(contents, "deletedById", deletedById);
				string method = "DeleteSessionByToken";
				await SendRequestAsync(method, contents, true);
			}
        
        
        	/// <summary>
        	/// Sends just the session Guid to BeginDelete. Nothing is read back, and this code
        	/// makes no link between this call and either Delete overload.
        	/// </summary>
        	public void BeginDelete(System.Guid sessionId)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<System.Guid>(contents, "sessionId", sessionId);
				string method = "BeginDelete";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task BeginDeleteAsync(System.Guid sessionId)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<System.Guid>(contents, "sessionId", sessionId);
				string method = "BeginDelete";
				await SendRequestAsync(method, contents, true);
			}
        
        
        	/// <summary>
        	/// orgId is sent as a string, and source is an optional Source value. The reply is read
        	/// as a list of SessionViewDto.
        	/// </summary>
        	public List<SessionViewDto> GetActiveSessions(string orgId, System.Nullable<GARMEVIO.Users.Contracts.Source> source)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<string>(contents, "orgId", orgId);
				AppendContent<System.Nullable<GARMEVIO.Users.Contracts.Source>>(contents, "source", source);
				string method = "GetActiveSessions";
				return SendRequest<List<SessionViewDto>>(method, contents, true);
			}
                public async System.Threading.Tasks.Task<List<SessionViewDto>> GetActiveSessionsAsync(string orgId, System.Nullable<GARMEVIO.Users.Contracts.Source> source)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<string>(contents, "orgId", orgId);
				AppendContent<System.Nullable<GARMEVIO.Users.Contracts.Source>>(contents, "source", source);
				string method = "GetActiveSessions";
				return await SendRequestAsync<List<SessionViewDto>>(method, contents, true);
			}
        
        
        	public void SetSessionPinnedLocationId(GARMEVIO.Users.Client.Principal P, System.Nullable<System.Guid> pinnedLocationId)
			{
	            Dictionary<string, string> contents = GetContents();
            
				// The key here is an upper-case "P", matching the parameter name. Other
				// principal-taking methods use "p" or "principal".
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "P", P);
				AppendContent<System.Nullable<System.Guid>>(contents, "pinnedLocationId", pinnedLocationId);
				string method = "SetSessionPinnedLocationId";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task SetSessionPinnedLocationIdAsync(GARMEVIO.Users.Client.Principal P, System.Nullable<System.Guid> pinnedLocationId)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "P", P);
				AppendContent<System.Nullable<System.Guid>>(contents, "pinnedLocationId", pinnedLocationId);
				string method = "SetSessionPinnedLocationId";
				await SendRequestAsync(method, contents, true);
			}
        
        
        	/// <summary>
        	/// Three setters send the same pinnedLocationId key. They differ only in how the
        	/// session is named: by principal, by token string, or by session Guid. Each has its
        	/// own remote method name.
        	/// </summary>
        	public void SetSessionPinnedLocation(string sessionToken, System.Nullable<System.Guid> pinnedLocationId)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<string>(contents, "sessionToken", sessionToken);
				AppendContent<System.Nullable<System.Guid>>(contents, "pinnedLocationId", pinnedLocationId);
				string method = "SetSessionPinnedLocation";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task SetSessionPinnedLocationAsync(string sessionToken, System.Nullable<System.Guid> pinnedLocationId)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<string>(contents, "sessionToken", sessionToken);
				AppendContent<System.Nullable<System.Guid>>(contents, "pinnedLocationId", pinnedLocationId);
				string method = "SetSessionPinnedLocation";
				await SendRequestAsync(method, contents, true);
			}
        
        
        	/// <summary>
        	/// The session is identified by Guid, under the same "sessionId" key that Delete and
        	/// BeginDelete use.
        	/// </summary>
        	public void SetSessionPinnedLocationById(System.Guid sessionId, System.Nullable<System.Guid> pinnedLocationId)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<System.Guid>(contents, "sessionId", sessionId);
				AppendContent<System.Nullable<System.Guid>>(contents, "pinnedLocationId", pinnedLocationId);
				string method = "SetSessionPinnedLocationById";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task SetSessionPinnedLocationByIdAsync(System.Guid sessionId, System.Nullable<System.Guid> pinnedLocationId)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<System.Guid>(contents, "sessionId", sessionId);
				AppendContent<System.Nullable<System.Guid>>(contents, "pinnedLocationId", pinnedLocationId);
				string method = "SetSessionPinnedLocationById";
				await SendRequestAsync(method, contents, true);
			}
        
        
        	/// <summary>
        	/// expiryMinutes is sent as a plain int with no range check on this side. Zero or
        	/// negative values reach the remote call unchanged. The token comes back as a string.
        	/// </summary>
        	public string CreateOneTimeToken(GARMEVIO.Users.Client.Principal p, int expiryMinutes)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				AppendContent<int>(contents, "expiryMinutes", expiryMinutes);
				string method = "CreateOneTimeToken";
				return SendRequest<string>(method, contents, true);
			}
                public async System.Threading.Tasks.Task<string> CreateOneTimeTokenAsync(GARMEVIO.Users.Client.Principal p, int expiryMinutes)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				AppendContent<int>(contents, "expiryMinutes", expiryMinutes);
				string method = "CreateOneTimeToken";
				return await SendRequestAsync<string>(method, contents, true);
			}
        
        
        	public void SetSessionTimeOffset(GARMEVIO.Users.Client.Principal p, System.Nullable<double> timeOffset)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				// timeOffset is a nullable double, so null is passed through AppendContent as a
				// value rather than omitted.
				AppendContent<System.Nullable<double>>(contents, "timeOffset", timeOffset);
				string method = "SetSessionTimeOffset";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task SetSessionTimeOffsetAsync(GARMEVIO.Users.Client.Principal p, System.Nullable<double> timeOffset)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				AppendContent<System.Nullable<double>>(contents, "timeOffset", timeOffset);
				string method = "SetSessionTimeOffset";
				await SendRequestAsync(method, contents, true);
			}
        	}
}
