/*
 * Forwards status-code calls to the remote StatusesService through ApiClientBase. The calls read
 * status codes by ids, read those returned by GetStatusesSendToLostFound, and save them as a
 * DataSet, a single DTO or a list. Each method builds a fresh contents dictionary and appends
 * arguments under literal keys. All calls pass true to SendRequest or SendRequestAsync. Update is
 * the one method that adds its payload with AppendDataSet instead of AppendContent.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Users.Client;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.CoreApi.Client
{
    public class StatusesServiceRemote : ApiClientBase, IStatusesService
    {
        public StatusesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            this.ServiceName = "StatusesService";
        }


        	/// <summary>
        	/// ids is a Guid array appended as one entry. An empty or null array is handed on as
        	/// is, and the reply is read as a list of StatusCodeDto.
        	/// </summary>
        	public List<StatusCodeDto> GetByIds(GARMEVIO.Users.Client.Principal p, System.Guid[] ids)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				AppendContent<System.Guid[]>(contents, "ids", ids);
				string method = "GetByIds";
				return SendRequest<List<StatusCodeDto>>(method, contents, true);
			}
                public async System.Threading.Tasks.Task<List<StatusCodeDto>> GetByIdsAsync(GARMEVIO.Users.Client.Principal p, System.Guid[] ids)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				AppendContent<System.Guid[]>(contents, "ids", ids);
				string method = "GetByIds";
				return await SendRequestAsync<List<StatusCodeDto>>(method, contents, true);
			}
        
        
        	public void Update(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				// The DataSet goes through AppendDataSet rather than AppendContent<T>, so it is
				// added by a separate helper. Keep it that way in both sync and async versions.
				AppendDataSet(contents, "ds", ds);
				string method = "Update";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task UpdateAsync(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				AppendDataSet(contents, "ds", ds);
				string method = "Update";
				await SendRequestAsync(method, contents, true);
			}
        
        
        	/// <summary>
        	/// Save uses the key "principal" and a StatusCodeDto under "statusCode", while GetByIds
        	/// and Update name the principal "p".
        	/// </summary>
        	public void Save(GARMEVIO.Users.Client.Principal principal, GARMEVIO.Mobile.Shared.Dto.StatusCodeDto statusCode)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				AppendContent<GARMEVIO.Mobile.Shared.Dto.StatusCodeDto>(contents, "statusCode", statusCode);
				string method = "Save";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task SaveAsync(GARMEVIO.Users.Client.Principal principal, GARMEVIO.Mobile.Shared.Dto.StatusCodeDto statusCode)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				AppendContent<GARMEVIO.Mobile.Shared.Dto.StatusCodeDto>(contents, "statusCode", statusCode);
				string method = "Save";
				await SendRequestAsync(method, contents, true);
			}
        
        
        	/// <summary>
        	/// The whole list goes in as one entry under "statusCodes" and is sent in a single
        	/// SaveList call, not item by item.
        	/// </summary>
        	public void SaveList(GARMEVIO.Users.Client.Principal principal, List<GARMEVIO.Mobile.Shared.Dto.StatusCodeDto> statusCodes)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				AppendContent<System.Collections.Generic.List<GARMEVIO.Mobile.Shared.Dto.StatusCodeDto>>(contents, "statusCodes", statusCodes);
				string method = "SaveList";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task SaveListAsync(GARMEVIO.Users.Client.Principal principal, List<GARMEVIO.Mobile.Shared.Dto.StatusCodeDto> statusCodes)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				AppendContent<System.Collections.Generic.List<GARMEVIO.Mobile.Shared.Dto.StatusCodeDto>>(contents, "statusCodes", statusCodes);
				string method = "SaveList";
				await SendRequestAsync(method, contents, true);
			}
        
        
			/// <summary>
			/// Only the principal is sent, under "p". The reply has the same
			/// List&lt;StatusCodeDto&gt; type as GetByIds.
			/// </summary>
			public List<StatusCodeDto> GetStatusesSendToLostFound(GARMEVIO.Users.Client.Principal p)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				string method = "GetStatusesSendToLostFound";
				return SendRequest<List<StatusCodeDto>>(method, contents, true);
			}
                public async System.Threading.Tasks.Task<List<StatusCodeDto>> GetStatusesSendToLostFoundAsync(GARMEVIO.Users.Client.Principal p)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
				string method = "GetStatusesSendToLostFound";
				return await SendRequestAsync<List<StatusCodeDto>>(method, contents, true);
			}
        	}
}
