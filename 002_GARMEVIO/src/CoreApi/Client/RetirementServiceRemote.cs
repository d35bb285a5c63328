/*
 * Client for IRetirementService that forwards retirement calls through ApiClientBase under the
 * service name set in the constructor. Every method appends its parameters by name into the
 * container from GetContents and calls SendRequest or SendRequestAsync with a fixed function name
 * and true. The two start operations differ in shape: one takes a Principal and a header object
 * and yields a nullable Guid, the other takes an orgId and caller ids and yields a bool. Blocking
 * and async variants send identical keys.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
	// GENERATED CODE - DO NOT MODIFY
	public class RetirementServiceRemote : ApiClientBase, IRetirementService
	{
		public RetirementServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken): base(apiUrl, authToken)
		{
			ServiceName = "RetirementService";
		}

		/// <summary>
		/// The result is a nullable Guid, so callers must handle null; retireOn is required while
		/// localTime may be null, and both are appended as given.
		/// </summary>
		public System.Nullable<System.Guid> BeginRetireToolsJob(Principal p, List<RetireRequestDto> retireTools, System.DateTime retireOn, System.Nullable<System.DateTime> localTime, RetirementHeaderDto retirementHeader)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "retireTools", retireTools);
			AppendContent(args, "retireOn", retireOn);
			AppendContent(args, "localTime", localTime);
			AppendContent(args, "retirementHeader", retirementHeader);
			var functionName = "BeginRetireToolsJob";

			return SendRequest<System.Nullable<System.Guid>>(functionName, args, true);
		}

		public async Task<System.Nullable<System.Guid>> BeginRetireToolsJobAsync(Principal p, List<RetireRequestDto> retireTools, System.DateTime retireOn, System.Nullable<System.DateTime> localTime, RetirementHeaderDto retirementHeader)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "retireTools", retireTools);
			AppendContent(args, "retireOn", retireOn);
			AppendContent(args, "localTime", localTime);
			AppendContent(args, "retirementHeader", retirementHeader);
			var functionName = "BeginRetireToolsJob";

			return await SendRequestAsync<System.Nullable<System.Guid>>(functionName, args, true);
		}
		/// <summary>
		/// Sends both retiredBy and the nullable retiredById as separate keys; this method does not
		/// compare them or require either to match the other.
		/// </summary>
		public bool BeginRetireTools(string orgId, System.Guid retiredBy, List<RetireRequestDto> retireTools, System.Nullable<System.Guid> retiredById, System.Nullable<System.DateTime> localTime)
		{
			var args = GetContents();
			AppendContent(args, "orgId", orgId);
			AppendContent(args, "retiredBy", retiredBy);
			AppendContent(args, "retireTools", retireTools);
			AppendContent(args, "retiredById", retiredById);
			AppendContent(args, "localTime", localTime);
			var functionName = "BeginRetireTools";

			return SendRequest<bool>(functionName, args, true);
		}

		public async Task<bool> BeginRetireToolsAsync(string orgId, System.Guid retiredBy, List<RetireRequestDto> retireTools, System.Nullable<System.Guid> retiredById, System.Nullable<System.DateTime> localTime)
		{
			var args = GetContents();
			AppendContent(args, "orgId", orgId);
			AppendContent(args, "retiredBy", retiredBy);
			AppendContent(args, "retireTools", retireTools);
			AppendContent(args, "retiredById", retiredById);
			AppendContent(args, "localTime", localTime);
			var functionName = "BeginRetireTools";

			return await SendRequestAsync<bool>(functionName, args, true);
		}
		/// <summary>
		/// transferLineIds is an array, unlike the List parameters elsewhere; it is appended
		/// unchanged, so an empty array is still sent.
		/// </summary>
		public List<LineDto> GetTransferLinesForRetirement(Principal principal, System.Guid[] transferLineIds)
		{
			var args = GetContents();
			AppendContent(args, "principal", principal);
			AppendContent(args, "transferLineIds", transferLineIds);
			var functionName = "GetTransferLinesForRetirement";

			return SendRequest<List<LineDto>>(functionName, args, true);
		}

		public async Task<List<LineDto>> GetTransferLinesForRetirementAsync(Principal principal, System.Guid[] transferLineIds)
		{
			var args = GetContents();
			AppendContent(args, "principal", principal);
			AppendContent(args, "transferLineIds", transferLineIds);
			var functionName = "GetTransferLinesForRetirement";

			return await SendRequestAsync<List<LineDto>>(functionName, args, true);
		}
	}
}
