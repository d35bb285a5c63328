/*
 * Sends a yes-or-no check on stored files to the remote IsolatedStorageService through
 * ApiClientBase. The constructor sets the service name, and Contains and ContainsAsync build
 * identical contents and read the reply as a Boolean.
 */
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class IsolatedStorageServiceRemote : ApiClientBase, IIsolatedStorageService
    {
        public IsolatedStorageServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            this.ServiceName = "IsolatedStorageService";
        }
        
        /// <summary>
        /// Unlike the other services in this document, it takes no Principal. entityId may be null
        /// and is appended without any check.
        /// </summary>
        public Boolean Contains(System.String orgId, System.String fileName, System.Guid? entityId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "fileName", fileName);
            AppendContent(contents, "entityId", entityId);
            var requestName = @"Contains";
            return SendRequest<Boolean>(requestName, contents, true);
        }

        /// <summary>
        /// Same request as Contains, awaited instead of blocking.
        /// </summary>
        public async Task<Boolean> ContainsAsync(System.String orgId, System.String fileName, System.Guid? entityId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "fileName", fileName);
            AppendContent(contents, "entityId", entityId);
            var requestName = @"Contains";
            return await SendRequestAsync<Boolean>(requestName, contents, true);
        }
        
    }
}
