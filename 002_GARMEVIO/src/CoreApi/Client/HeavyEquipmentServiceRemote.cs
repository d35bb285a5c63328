/*
 * Manages master sub types remotely through IHeavyEquipmentService. It reads them by master id or
 * org id, saves or deletes a list, and deletes them by org and master id. Each method builds
 * contents with GetContents and appends its arguments under literal keys that match the parameter
 * names. It then sends them with a literal path and true. The read calls take no principal, the
 * list save and delete send one as "p", and DeleteMasterSubTypeByMasterId sends orgId instead.
 */
using System;
using GARMEVIO.Users.Client;
using System.Collections.Generic;
using GARMEVIO.Fleet.Contracts;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    public class HeavyEquipmentServiceRemote : ApiClientBase, IHeavyEquipmentService
    {
        /// <summary>
        /// ServiceName is fixed to "HeavyEquipmentService" before any request method runs.
        /// </summary>
        public HeavyEquipmentServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "HeavyEquipmentService";
        }
        /// <summary>
        /// masterId is nullable and is appended without any check here, so a null value can reach
        /// the request.
        /// </summary>
        public List<MasterSubTypeDto> GetAllMasterSubTypesByMasterId(Guid? masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "masterId", masterId);
            const string UriPath = "GetAllMasterSubTypesByMasterId";

            return SendRequest<List<MasterSubTypeDto>>(UriPath, contents, true);
        }

        public async Task<List<MasterSubTypeDto>> GetAllMasterSubTypesByMasterIdAsync(Guid? masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "masterId", masterId);
            const string UriPath = "GetAllMasterSubTypesByMasterId";

            return await SendRequestAsync<List<MasterSubTypeDto>>(UriPath, contents, true);
        }

        /// <summary>
        /// Here the org is identified by a string, unlike the Guid master id used in the call
        /// above.
        /// </summary>
        public List<MasterSubTypeDto> GetAllMasterSubTypesByOrgId(string orgId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            const string UriPath = "GetAllMasterSubTypesByOrgId";

            return SendRequest<List<MasterSubTypeDto>>(UriPath, contents, true);
        }

        public async Task<List<MasterSubTypeDto>> GetAllMasterSubTypesByOrgIdAsync(string orgId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            const string UriPath = "GetAllMasterSubTypesByOrgId";

            return await SendRequestAsync<List<MasterSubTypeDto>>(UriPath, contents, true);
        }

        /// <summary>
        /// The whole list is sent in one request under "masterSubTypes", and no result is returned.
        /// </summary>
        public void SaveMasterSubTypes(Principal p, List<MasterSubTypeDto> masterSubTypes)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "masterSubTypes", masterSubTypes);
            const string UriPath = "SaveMasterSubTypes";

            SendRequest(UriPath, contents, true);
        }

        public async Task SaveMasterSubTypesAsync(Principal p, List<MasterSubTypeDto> masterSubTypes)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "masterSubTypes", masterSubTypes);
            const string UriPath = "SaveMasterSubTypes";

            await SendRequestAsync(UriPath, contents, true);
        }

        /// <summary>
        /// Builds contents identical to SaveMasterSubTypes; only the path selects delete, so mixing
        /// up the two literals would invert the operation.
        /// </summary>
        public void DeleteMasterSubTypes(Principal p, List<MasterSubTypeDto> masterSubTypes)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "masterSubTypes", masterSubTypes);
            const string UriPath = "DeleteMasterSubTypes";

            SendRequest(UriPath, contents, true);
        }

        public async Task DeleteMasterSubTypesAsync(Principal p, List<MasterSubTypeDto> masterSubTypes)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p); AppendContent(contents, "masterSubTypes", masterSubTypes);
            const string UriPath = "DeleteMasterSubTypes";

            await SendRequestAsync(UriPath, contents, true);
        }

        /// <summary>
        /// No principal is sent; the scope is given only by orgId and masterId.
        /// </summary>
        public void DeleteMasterSubTypeByMasterId(string orgId, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId); AppendContent(contents, "masterId", masterId);
            const string UriPath = "DeleteMasterSubTypeByMasterId";

            SendRequest(UriPath, contents, true);
        }

        /// <summary>
        /// Sends the same two keys and path as the sync version; the awaited untyped send yields no
        /// value.
        /// </summary>
        public async Task DeleteMasterSubTypeByMasterIdAsync(string orgId, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId); AppendContent(contents, "masterId", masterId);
            const string UriPath = "DeleteMasterSubTypeByMasterId";

            await SendRequestAsync(UriPath, contents, true);
        }
    }
}
