/*
 * Forwards service-class reads and writes to a remote service named "ServiceClassService". Each
 * request is built from GetContents, a set of named entries and an action string. Get fetches
 * several records at once from an id array, Save sends one ServiceClassDto, and Update sends a
 * whole DataSet. Each operation has an async twin that uses the same action and keys.
 */
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    
    
    public class ServiceClassServiceRemote : ApiClientBase, GARMEVIO.Lists.Contracts.IServiceClassService
    {
        
        public ServiceClassServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : 
                base(apiUrl, authToken)
        {
            this.ServiceName = "ServiceClassService";
        }
        
        /// <summary>
        /// The ids go as one array under "ids" and the result is a list, so a single call covers
        /// many records.
        /// </summary>
        public List<ServiceClassDto> Get(Principal p, System.Guid[] ids)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid[]>(contents, "ids", ids);
            string action = "Get";
            return this.SendRequest<List<ServiceClassDto>>(action, contents, true);
        }
        
        /// <summary>
        /// Async twin of Get with the same "p" and "ids" entries.
        /// </summary>
        public async Task<List<ServiceClassDto>> GetAsync(Principal p, System.Guid[] ids)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid[]>(contents, "ids", ids);
            string action = "Get";
            return await this.SendRequestAsync<List<ServiceClassDto>>(action, contents, true);
        }
        
        /// <summary>
        /// Here the principal is keyed "principal", not "p" as in Get and Update. The key comes
        /// from this literal, not from the parameter name.
        /// </summary>
        public void Save(Principal principal, ServiceClassDto serviceClass)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "principal", principal);
            this.AppendContent<ServiceClassDto>(contents, "serviceClass", serviceClass);
            string action = "Save";
            this.SendRequest(action, contents, true);
        }
        
        public async Task SaveAsync(Principal principal, ServiceClassDto serviceClass)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "principal", principal);
            this.AppendContent<ServiceClassDto>(contents, "serviceClass", serviceClass);
            string action = "Save";
            await this.SendRequestAsync(action, contents, true);
        }
        
        /// <summary>
        /// The DataSet goes through AppendDataSet rather than the generic AppendContent used for
        /// the principal, so a separate method adds it to the contents.
        /// </summary>
        public void Update(Principal p, DataSet ds)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            AppendDataSet(contents, "ds", ds);
            string action = "Update";
            this.SendRequest(action, contents, true);
        }
        
        /// <summary>
        /// Async twin of Update, also adding the DataSet through AppendDataSet.
        /// </summary>
        public async Task UpdateAsync(Principal p, DataSet ds)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            AppendDataSet(contents, "ds", ds);
            string action = "Update";
            await this.SendRequestAsync(action, contents, true);
        }
    }
}
