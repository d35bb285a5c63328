/*
 * Client for IResponsibilityService that turns each call into a named request through
 * ApiClientBase. Each method collects its parameters with GetContents and AppendContent under keys
 * matching the parameter names, then calls SendRequest or SendRequestAsync with the function name
 * and true. Calls are identified by an orgId string rather than a Principal, and each operation
 * has a blocking and an asynchronous form that send the same data.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
	// GENERATED CODE - DO NOT MODIFY
	public class ResponsibilityServiceRemote : ApiClientBase, IResponsibilityService
	{
		public ResponsibilityServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken): base(apiUrl, authToken)
		{
			ServiceName = "ResponsibilityService";
		}

		/// <summary>
		/// Uses the non-generic SendRequest, so nothing comes back to the caller; the list is
		/// appended whole, and an empty or null list is passed on without any check here.
		/// </summary>
		public void SaveResponsibility(string orgId, List<ResponsibilityDto> request)
		{
			var args = GetContents();
			AppendContent(args, "orgId", orgId);
			AppendContent(args, "request", request);
			var functionName = "SaveResponsibility";

			SendRequest(functionName, args, true);
		}

		public async Task SaveResponsibilityAsync(string orgId, List<ResponsibilityDto> request)
		{
			var args = GetContents();
			AppendContent(args, "orgId", orgId);
			AppendContent(args, "request", request);
			var functionName = "SaveResponsibility";

			await SendRequestAsync(functionName, args, true);
		}
		public ResponsibilityDto GetItemResponsibility(string orgId, System.Guid itemId)
		{
			var args = GetContents();
			AppendContent(args, "orgId", orgId);
			AppendContent(args, "itemId", itemId);
			var functionName = "GetItemResponsibility";

			return SendRequest<ResponsibilityDto>(functionName, args, true);
		}

		public async Task<ResponsibilityDto> GetItemResponsibilityAsync(string orgId, System.Guid itemId)
		{
			var args = GetContents();
			AppendContent(args, "orgId", orgId);
			AppendContent(args, "itemId", itemId);
			var functionName = "GetItemResponsibility";

			return await SendRequestAsync<ResponsibilityDto>(functionName, args, true);
		}
		/// <summary>
		/// Asks SendRequest for a Dictionary&lt;Guid, string&gt;; duplicates in itemIds are sent as
		/// they are, as this method does no de-duplication.
		/// </summary>
		public Dictionary<System.Guid, string> Check(string orgId, List<System.Guid> itemIds)
		{
			var args = GetContents();
			AppendContent(args, "orgId", orgId);
			AppendContent(args, "itemIds", itemIds);
			var functionName = "Check";

			return SendRequest<Dictionary<System.Guid, string>>(functionName, args, true);
		}

		public async Task<Dictionary<System.Guid, string>> CheckAsync(string orgId, List<System.Guid> itemIds)
		{
			var args = GetContents();
			AppendContent(args, "orgId", orgId);
			AppendContent(args, "itemIds", itemIds);
			var functionName = "Check";

			return await SendRequestAsync<Dictionary<System.Guid, string>>(functionName, args, true);
		}
		/// <summary>
		/// The bool comes straight from SendRequest&lt;bool&gt;; entityId is not checked against
		/// Guid.Empty before sending.
		/// </summary>
		public bool IsStockpoint(string orgId, System.Guid entityId)
		{
			var args = GetContents();
			AppendContent(args, "orgId", orgId);
			AppendContent(args, "entityId", entityId);
			var functionName = "IsStockpoint";

			return SendRequest<bool>(functionName, args, true);
		}

		public async Task<bool> IsStockpointAsync(string orgId, System.Guid entityId)
		{
			var args = GetContents();
			AppendContent(args, "orgId", orgId);
			AppendContent(args, "entityId", entityId);
			var functionName = "IsStockpoint";

			return await SendRequestAsync<bool>(functionName, args, true);
		}
	}
}
