/*
 * Client-side implementation of the work-order service interface: each public method packs its
 * arguments into a string dictionary and hands it, with an operation name, to the request methods
 * inherited from ApiClientBase, returning the typed result those methods give back. Every
 * operation comes as a blocking method and an awaitable Async method. The two build identical
 * contents and the same path, and differ only in calling SendRequest or SendRequestAsync. The only
 * state this class sets itself is ServiceName, assigned once in the constructor. The url and auth
 * token objects go straight to the base constructor.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Service.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class WorkOrderCloudServiceRemote : ApiClientBase, IWorkOrderCloudService
	{
        /// <summary>
        /// Both arguments pass unchanged to the base constructor, and ServiceName is assigned in
        /// the body, so it already holds its value before any request method on the instance can
        /// run.
        /// </summary>
        public WorkOrderCloudServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "WorkOrderCloudService";
        } 
		public ServicePlanDto GetModelServicePlan(Principal p, System.Guid masterId)
		{
			// Contents start from GetContents and get one entry per argument, keyed by a string
			// literal that matches the parameter name, so renaming a C# parameter alone does not
			// change the key that is sent.
			Dictionary<string, string> contents = this.GetContents();
			this.AppendContent<Principal>(contents, "p", p);
			this.AppendContent<System.Guid>(contents, "masterId", masterId);
			// The path is the operation name, which is the method name without the Async suffix;
			// the blocking and awaitable forms of each operation use the same path string.
			string path = "GetModelServicePlan";
			return this.SendRequest<GARMEVIO.Service.Contracts.ServicePlanDto>(path, contents, true);
		}
		
		public async System.Threading.Tasks.Task<ServicePlanDto> GetModelServicePlanAsync(Principal p, System.Guid masterId)
		{
			Dictionary<string, string> contents = this.GetContents();
			this.AppendContent<Principal>(contents, "p", p);
			this.AppendContent<System.Guid>(contents, "masterId", masterId);
			string path = "GetModelServicePlan";
			// Sends the same contents and path as the blocking GetModelServicePlan and awaits the
			// request instead of waiting on it.
			return await this.SendRequestAsync<GARMEVIO.Service.Contracts.ServicePlanDto>(path, contents, true);
		}
		
		/// <summary>
		/// Same shape as the model lookup, but the Guid is appended under the key "itemId" and sent
		/// to the GetItemServicePlan path.
		/// </summary>
		public ServicePlanDto GetItemServicePlan(Principal p, System.Guid itemId)
		{
			Dictionary<string, string> contents = this.GetContents();
			this.AppendContent<Principal>(contents, "p", p);
			this.AppendContent<System.Guid>(contents, "itemId", itemId);
			string path = "GetItemServicePlan";
			return this.SendRequest<GARMEVIO.Service.Contracts.ServicePlanDto>(path, contents, true);
		}
		
		public async System.Threading.Tasks.Task<ServicePlanDto> GetItemServicePlanAsync(Principal p, System.Guid itemId)
		{
			Dictionary<string, string> contents = this.GetContents();
			this.AppendContent<Principal>(contents, "p", p);
			this.AppendContent<System.Guid>(contents, "itemId", itemId);
			string path = "GetItemServicePlan";
			return await this.SendRequestAsync<GARMEVIO.Service.Contracts.ServicePlanDto>(path, contents, true);
		}
		
		public List<WorkOrderViewDto> GetItemOpenWorkOrders(Principal p, System.Guid itemId)
		{
			Dictionary<string, string> contents = this.GetContents();
			this.AppendContent<Principal>(contents, "p", p);
			this.AppendContent<System.Guid>(contents, "itemId", itemId);
			string path = "GetItemOpenWorkOrders";
			// The full list type is given as the generic argument, so the caller gets whatever
			// SendRequest produces for List<WorkOrderViewDto>.
			return this.SendRequest<System.Collections.Generic.List<GARMEVIO.Service.Contracts.WorkOrderViewDto>>(path, contents, true);
		}
		
		public async System.Threading.Tasks.Task<List<WorkOrderViewDto>> GetItemOpenWorkOrdersAsync(Principal p, System.Guid itemId)
		{
			Dictionary<string, string> contents = this.GetContents();
			this.AppendContent<Principal>(contents, "p", p);
			this.AppendContent<System.Guid>(contents, "itemId", itemId);
			string path = "GetItemOpenWorkOrders";
			return await this.SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Service.Contracts.WorkOrderViewDto>>(path, contents, true);
		}
		
		public List<WorkOrderViewDto> GetItemWorkOrderHistory(Principal p, System.Guid itemId)
		{
			Dictionary<string, string> contents = this.GetContents();
			this.AppendContent<Principal>(contents, "p", p);
			this.AppendContent<System.Guid>(contents, "itemId", itemId);
			string path = "GetItemWorkOrderHistory";
			// Takes the same inputs as GetItemOpenWorkOrders, and the two differ only in the path
			// string, which selects which list comes back.
			return this.SendRequest<System.Collections.Generic.List<GARMEVIO.Service.Contracts.WorkOrderViewDto>>(path, contents, true);
		}
		
		public async System.Threading.Tasks.Task<List<WorkOrderViewDto>> GetItemWorkOrderHistoryAsync(Principal p, System.Guid itemId)
		{
			Dictionary<string, string> contents = this.GetContents();
			this.AppendContent<Principal>(contents, "p", p);
			this.AppendContent<System.Guid>(contents, "itemId", itemId);
			string path = "GetItemWorkOrderHistory";
			// Awaitable counterpart of GetItemWorkOrderHistory with the same key "itemId" and
			// path.
			return await this.SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Service.Contracts.WorkOrderViewDto>>(path, contents, true);
		} 
	}
}
