/*
 * Client-side proxy for the unit-of-measure service. Each method packs its arguments into a
 * collection from GetContents under fixed string keys, then passes that collection with an action
 * name to SendRequest or SendRequestAsync inherited from ApiClientBase. Every operation comes as a
 * blocking and an awaitable twin that send the same action and keys, so a change to one must be
 * mirrored in the other.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;


namespace GARMEVIO.CoreApi.Client
{
	public class UomServiceRemote : ApiClientBase, IUomService
	{
		public UomServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
			: base(apiUrl, authToken)
		{
			ServiceName = "UomService";
		}

		public string GetDescription(Principal p, Guid uomId)
		{
			// The keys "p" and "uomId" are string literals, not tied to the parameter names.
			// Renaming the C# parameters leaves the request unchanged, while editing a literal
			// changes what is sent.
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "uomId", uomId);

			var action = "GetDescription";

			return SendRequest<string>(action, parms, true);
		}

		public async Task<string> GetDescriptionAsync(Principal p, Guid uomId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "uomId", uomId);

			var action = "GetDescription";

			return await SendRequestAsync<string>(action, parms, true);
		}

		public void SaveUom(Principal principal, UomDto dto)
		{
			var parms = GetContents();
			
			AppendContent(parms, "principal", principal);
			AppendContent(parms, "dto", dto);

			var action = "SaveUom";

			// SendRequest without a type argument is used where the operation returns nothing, and
			// no reply value is read.
			SendRequest(action, parms, true);
		}

		public async Task SaveUomAsync(Principal principal, UomDto dto)
		{
			var parms = GetContents();
			
			AppendContent(parms, "principal", principal);
			AppendContent(parms, "dto", dto);

			var action = "SaveUom";

			await SendRequestAsync(action, parms, true);
		}

		public void SaveList(Principal principal, List<UomDto> dtos)
		{
			var parms = GetContents();
			
			AppendContent(parms, "principal", principal);
			AppendContent(parms, "dtos", dtos);

			var action = "SaveList";

			SendRequest(action, parms, true);
		}

		public async Task SaveListAsync(Principal principal, List<UomDto> dtos)
		{
			var parms = GetContents();
			
			AppendContent(parms, "principal", principal);
			AppendContent(parms, "dtos", dtos);

			var action = "SaveList";

			await SendRequestAsync(action, parms, true);
		}

		public List<UomDto> GetUoms(Principal p, Guid[] ids)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "ids", ids);

			var action = "GetUoms";

			// The ids array is sent whole under one key. No null or empty check is made here, so
			// such input reaches SendRequest unchanged.
			return SendRequest<List<UomDto>>(action, parms, true);
		}

		public async Task<List<UomDto>> GetUomsAsync(Principal p, Guid[] ids)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "ids", ids);

			var action = "GetUoms";

			return await SendRequestAsync<List<UomDto>>(action, parms, true);
		}

		public void Update(Principal p, System.Data.DataSet ds)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			// The DataSet goes through AppendDataSet rather than AppendContent, the same split
			// used for every DataSet argument in these clients.
			AppendDataSet(parms, "ds", ds);

			var action = "Update";

			SendRequest(action, parms, true);
		}

		public async Task UpdateAsync(Principal p, System.Data.DataSet ds)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendDataSet(parms, "ds", ds);

			var action = "Update";

			await SendRequestAsync(action, parms, true);
		}
	}
}
