/*
 * Client-side proxy for entitlement lookups. Each method packs its arguments into a GetContents
 * collection under literal keys, sends them to the action of the same name, and reads the reply
 * into the declared DTO type. The two operations identify the user differently: GetEntitlements
 * takes an organisation id and a user id directly, while GetEntitlementsView takes a Principal.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts.Enums;
using GARMEVIO.Users.Contracts;


namespace GARMEVIO.CoreApi.Client
{
	public class UserEntitlementsServiceRemote : ApiClientBase, IUserEntitlementsService
	{
		public UserEntitlementsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
			: base(apiUrl, authToken)
		{
			ServiceName = "UserEntitlementsService";
		}

		public List<UserEntitlementDto> GetEntitlements(string orgId, Guid userId, LicenseSources licenseSource)
		{
			var parms = GetContents();
			
			AppendContent(parms, "orgId", orgId);
			AppendContent(parms, "userId", userId);
			// The LicenseSources enum value is appended as is, and its encoding on the wire is
			// left to AppendContent.
			AppendContent(parms, "licenseSource", licenseSource);

			var action = "GetEntitlements";

			return SendRequest<List<UserEntitlementDto>>(action, parms, true);
		}

		public async Task<List<UserEntitlementDto>> GetEntitlementsAsync(string orgId, Guid userId, LicenseSources licenseSource)
		{
			var parms = GetContents();
			
			AppendContent(parms, "orgId", orgId);
			AppendContent(parms, "userId", userId);
			AppendContent(parms, "licenseSource", licenseSource);

			var action = "GetEntitlements";

			return await SendRequestAsync<List<UserEntitlementDto>>(action, parms, true);
		}

		/// <summary>
		/// Returns a single view DTO rather than a list, built from the Principal and the licence
		/// source alone.
		/// </summary>
		public UserEntitlementsViewDto GetEntitlementsView(Principal p, LicenseSources licenseSource)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "licenseSource", licenseSource);

			var action = "GetEntitlementsView";

			return SendRequest<UserEntitlementsViewDto>(action, parms, true);
		}

		/// <summary>
		/// Sends the same action and keys as GetEntitlementsView, so the two must change together.
		/// </summary>
		public async Task<UserEntitlementsViewDto> GetEntitlementsViewAsync(Principal p, LicenseSources licenseSource)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "licenseSource", licenseSource);

			var action = "GetEntitlementsView";

			return await SendRequestAsync<UserEntitlementsViewDto>(action, parms, true);
		}
	}
}
