/*
 * Forwards cost-code reads and writes to a remote service named in the constructor. Each method
 * gets an argument collection from GetContents, adds its arguments under string keys, and hands
 * the collection and a method name to the base class's SendRequest or SendRequestAsync. Typed
 * calls return the result as CostCodeDto, a list, a string or an int. Methods come in sync and
 * async pairs that send the same method name and keys. The only state set here is ServiceName.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.CoreApi.Client
{
	/// <summary>
	/// Used to call the CostCodesService that runs on the server from an external assembly
	/// </summary>
	public class CostCodesServiceRemote : ApiClientBase, ICostCodesService
	{
		/// <summary>
		/// The URL and auth token go to ApiClientBase unchanged.
		/// </summary>
		public CostCodesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
		{
			// ServiceName is assigned in the constructor, so it is set before any method below
			// builds a request.
			ServiceName = "CostCodesService";
		}

		/// <summary>
		/// Sends "Get" with the principal and id. GetById sends identical arguments under a
		/// different method name, so the two can behave differently.
		/// </summary>
		public CostCodeDto Get(Principal p, Guid costCodeId)
		{
			var args = GetContents();
			// The key strings are part of the request. Renaming a key changes what is sent even if
			// the C# parameter name stays the same.
			AppendContent(args, "p", p);
			AppendContent(args, "costCodeId", costCodeId);
			var methodName = "Get";
			var ret = SendRequest<CostCodeDto>(methodName, args, true);
			return ret;
		}

		/// <summary>
		/// Async twin of Get. If the method name or keys change in one method, they must change in
		/// the other too.
		/// </summary>
		public async Task<CostCodeDto> GetAsync(Principal p, Guid costCodeId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCodeId", costCodeId);
			var methodName = "Get";
			var ret = await SendRequestAsync<CostCodeDto>(methodName, args, true);
			return ret;
		}

		/// <summary>
		/// Same keys and result type as Get; only the method name differs.
		/// </summary>
		public CostCodeDto GetById(Principal p, Guid costCodeId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCodeId", costCodeId);
			var methodName = "GetById";
			var ret = SendRequest<CostCodeDto>(methodName, args, true);
			return ret;
		}

		public async Task<CostCodeDto> GetByIdAsync(Principal p, Guid costCodeId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCodeId", costCodeId);
			var methodName = "GetById";
			var ret = await SendRequestAsync<CostCodeDto>(methodName, args, true);
			return ret;
		}

		/// <summary>
		/// The id is sent under the key "id", not "costCodeId" as in the Get methods.
		/// </summary>
		public string GetCostCodeDescription(Principal p, Guid id)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "id", id);
			var methodName = "GetCostCodeDescription";
			// The result is typed as string, so the description comes back as the request's return
			// value, not inside a DTO.
			var ret = SendRequest<string>(methodName, args, true);
			return ret;
		}

		public async Task<string> GetCostCodeDescriptionAsync(Principal p, Guid id)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "id", id);
			var methodName = "GetCostCodeDescription";
			var ret = await SendRequestAsync<string>(methodName, args, true);
			return ret;
		}

		/// <summary>
		/// costCenterId is nullable. A null value is still appended under its key; it is not left
		/// out of the request.
		/// </summary>
		public List<CostCodeDto> GetByCostCenterIdAndStockpointId(Principal p, Guid? costCenterId, Guid stockpointId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCenterId", costCenterId);
			AppendContent(args, "stockpointId", stockpointId);
			var methodName = "GetByCostCenterIdAndStockpointId";
			var ret = SendRequest<List<CostCodeDto>>(methodName, args, true);
			return ret;
		}

		public async Task<List<CostCodeDto>> GetByCostCenterIdAndStockpointIdAsync(Principal p, Guid? costCenterId, Guid stockpointId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCenterId", costCenterId);
			AppendContent(args, "stockpointId", stockpointId);
			var methodName = "GetByCostCenterIdAndStockpointId";
			var ret = await SendRequestAsync<List<CostCodeDto>>(methodName, args, true);
			return ret;
		}

		/// <summary>
		/// Both costCenterId and defaultCostCodeId may be null, while stockpointId is always a
		/// plain Guid.
		/// </summary>
		public List<CostCodeDto> GetByCostCenterIdAndStockpointIdAndDefaultCostCodeId(Principal p, Guid? costCenterId, Guid stockpointId, Guid? defaultCostCodeId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCenterId", costCenterId);
			AppendContent(args, "stockpointId", stockpointId);
			AppendContent(args, "defaultCostCodeId", defaultCostCodeId);
			// The method name string must match this overload exactly. The other list queries use
			// shorter names that differ only by their suffixes.
			var methodName = "GetByCostCenterIdAndStockpointIdAndDefaultCostCodeId";
			var ret = SendRequest<List<CostCodeDto>>(methodName, args, true);
			return ret;
		}

		public async Task<List<CostCodeDto>> GetByCostCenterIdAndStockpointIdAndDefaultCostCodeIdAsync(Principal p, Guid? costCenterId, Guid stockpointId, Guid? defaultCostCodeId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCenterId", costCenterId);
			AppendContent(args, "stockpointId", stockpointId);
			AppendContent(args, "defaultCostCodeId", defaultCostCodeId);
			var methodName = "GetByCostCenterIdAndStockpointIdAndDefaultCostCodeId";
			var ret = await SendRequestAsync<List<CostCodeDto>>(methodName, args, true);
			return ret;
		}

		/// <summary>
		/// Same as the method above without the cost center argument.
		/// </summary>
		public List<CostCodeDto> GetByStockpointIdAndDefaultCostCodeId(Principal p, Guid stockpointId, Guid? defaultCostCodeId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "stockpointId", stockpointId);
			AppendContent(args, "defaultCostCodeId", defaultCostCodeId);
			var methodName = "GetByStockpointIdAndDefaultCostCodeId";
			var ret = SendRequest<List<CostCodeDto>>(methodName, args, true);
			return ret;
		}

		public async Task<List<CostCodeDto>> GetByStockpointIdAndDefaultCostCodeIdAsync(Principal p, Guid stockpointId, Guid? defaultCostCodeId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "stockpointId", stockpointId);
			AppendContent(args, "defaultCostCodeId", defaultCostCodeId);
			var methodName = "GetByStockpointIdAndDefaultCostCodeId";
			var ret = await SendRequestAsync<List<CostCodeDto>>(methodName, args, true);
			return ret;
		}

		/// <summary>
		/// Returns an int count for one cost center. Unlike the list queries, costCenterId here is
		/// a plain Guid.
		/// </summary>
		public int GetCountOfCostCodesPerCostCenter(Principal p, Guid costCenterId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCenterId", costCenterId);
			var methodName = "GetCountOfCostCodesPerCostCenter";
			var ret = SendRequest<int>(methodName, args, true);
			return ret;
		}

		public async Task<int> GetCountOfCostCodesPerCostCenterAsync(Principal p, Guid costCenterId)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCenterId", costCenterId);
			var methodName = "GetCountOfCostCodesPerCostCenter";
			var ret = await SendRequestAsync<int>(methodName, args, true);
			return ret;
		}


		/// <summary>
		/// The DataSet goes through AppendDataSet rather than AppendContent, so it is added to the
		/// request by a separate path.
		/// </summary>
		public void Update(Principal p, DataSet ds)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendDataSet(args, "ds", ds);
			var methodName = "Update";
			// Uses the non-generic SendRequest because Update returns nothing to the caller.
			SendRequest(methodName, args, true);
		}

		/// <summary>
		/// Async twin of Update. It awaits the send, so the caller's task finishes only after the
		/// request does.
		/// </summary>
		public async Task UpdateAsync(Principal p, DataSet ds)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendDataSet(args, "ds", ds);
			var methodName = "Update";
			await SendRequestAsync(methodName, args, true);
		}

		/// <summary>
		/// Sends the whole list under the single key "costCodes" in one request, not one request
		/// per item.
		/// </summary>
		public void SaveList(Principal p, List<CostCodeDto> costCodes)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCodes", costCodes);
			var methodName = "SaveList";
			SendRequest(methodName, args, true);
		}

		public async Task SaveListAsync(Principal p, List<CostCodeDto> costCodes)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCodes", costCodes);
			var methodName = "SaveList";
			await SendRequestAsync(methodName, args, true);
		}

		/// <summary>
		/// Saves one DTO under the key "costCode". SaveList uses the plural key for a list.
		/// </summary>
		public void Save(Principal p, CostCodeDto costCode)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCode", costCode);
			var methodName = "Save";
			SendRequest(methodName, args, true);
		}

		/// <summary>
		/// Async twin of Save, with the same method name and keys.
		/// </summary>
		public async Task SaveAsync(Principal p, CostCodeDto costCode)
		{
			var args = GetContents();
			AppendContent(args, "p", p);
			AppendContent(args, "costCode", costCode);
			var methodName = "Save";
			await SendRequestAsync(methodName, args, true);
		}

	}
}
