/*
 * Client for workforce synchronisation that pushes a user's or an organisation's details as named
 * entries and sends them under the operation's name, returning nothing to the caller. It relies on
 * ApiClientBase for GetContents, AppendContent and the send methods, and ServiceName, set in the
 * constructor, is the only state it assigns. Each of the two operations has a blocking void form
 * and a Task form. The two forms append the same keys in the same order and use the same path.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Service.Contracts;
using GARMEVIO.Users.Client;
using GARMEVIO.Workforce.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class WorkforceSyncServiceRemote : ApiClientBase, IWorkforceSyncService
	{
        public WorkforceSyncServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // Set in the constructor body after the base constructor has taken the url and token.
            ServiceName = "WorkforceSyncService";
        } 
		public void SyncExistingWorkforceUser(Principal p, System.Guid workforceUserId, System.Guid workforceOrgId, string email, string firstName, string lastName, bool isAdmin)
		{
			// Seven entries are appended, one per parameter in declaration order, each under a
			// literal key equal to the parameter name.
			Dictionary<string, string> contents = this.GetContents();
			this.AppendContent<Principal>(contents, "p", p);
			this.AppendContent<System.Guid>(contents, "workforceUserId", workforceUserId);
			this.AppendContent<System.Guid>(contents, "workforceOrgId", workforceOrgId);
			this.AppendContent<string>(contents, "email", email);
			this.AppendContent<string>(contents, "firstName", firstName);
			this.AppendContent<string>(contents, "lastName", lastName);
			this.AppendContent<bool>(contents, "isAdmin", isAdmin);
			string path = "SyncExistingWorkforceUser";
			// Uses the non-generic SendRequest overload because this operation has no result to
			// hand back.
			this.SendRequest(path, contents, true);
		}
		
		public async System.Threading.Tasks.Task SyncExistingWorkforceUserAsync(Principal p, System.Guid workforceUserId, System.Guid workforceOrgId, string email, string firstName, string lastName, bool isAdmin)
		{
			Dictionary<string, string> contents = this.GetContents();
			this.AppendContent<Principal>(contents, "p", p);
			this.AppendContent<System.Guid>(contents, "workforceUserId", workforceUserId);
			this.AppendContent<System.Guid>(contents, "workforceOrgId", workforceOrgId);
			this.AppendContent<string>(contents, "email", email);
			this.AppendContent<string>(contents, "firstName", firstName);
			this.AppendContent<string>(contents, "lastName", lastName);
			this.AppendContent<bool>(contents, "isAdmin", isAdmin);
			string path = "SyncExistingWorkforceUser";
			// The returned Task completes when SendRequestAsync does, and nothing from the
			// response is read.
			await this.SendRequestAsync(path, contents, true);
		}
		
		/// <summary>
		/// Takes the same two ids as SyncExistingWorkforceUser plus the org name and an optional
		/// expiration. The user's email and names come after expirationDate in the parameter list,
		/// and the appends follow that same order.
		/// </summary>
		public void SyncExistingWorkforceOrg(Principal p, System.Guid workforceUserId, System.Guid workforceOrgId, string orgName, System.Nullable<System.DateTime> expirationDate, string email, string firstName, string lastName)
		{
			Dictionary<string, string> contents = this.GetContents();
			this.AppendContent<Principal>(contents, "p", p);
			this.AppendContent<System.Guid>(contents, "workforceUserId", workforceUserId);
			this.AppendContent<System.Guid>(contents, "workforceOrgId", workforceOrgId);
			this.AppendContent<string>(contents, "orgName", orgName);
			// The generic argument is Nullable<DateTime>, so a missing date goes through the same
			// AppendContent call under the same key with no separate branch.
			this.AppendContent<System.Nullable<System.DateTime>>(contents, "expirationDate", expirationDate);
			this.AppendContent<string>(contents, "email", email);
			this.AppendContent<string>(contents, "firstName", firstName);
			this.AppendContent<string>(contents, "lastName", lastName);
			string path = "SyncExistingWorkforceOrg";
			this.SendRequest(path, contents, true);
		}
		
		public async System.Threading.Tasks.Task SyncExistingWorkforceOrgAsync(Principal p, System.Guid workforceUserId, System.Guid workforceOrgId, string orgName, System.Nullable<System.DateTime> expirationDate, string email, string firstName, string lastName)
		{
			Dictionary<string, string> contents = this.GetContents();
			this.AppendContent<Principal>(contents, "p", p);
			this.AppendContent<System.Guid>(contents, "workforceUserId", workforceUserId);
			this.AppendContent<System.Guid>(contents, "workforceOrgId", workforceOrgId);
			this.AppendContent<string>(contents, "orgName", orgName);
			this.AppendContent<System.Nullable<System.DateTime>>(contents, "expirationDate", expirationDate);
			this.AppendContent<string>(contents, "email", email);
			this.AppendContent<string>(contents, "firstName", firstName);
			this.AppendContent<string>(contents, "lastName", lastName);
			string path = "SyncExistingWorkforceOrg";
			// Awaits the same request the blocking SyncExistingWorkforceOrg sends, with identical
			// keys and path.
			await this.SendRequestAsync(path, contents, true);
		} 
	}
}
