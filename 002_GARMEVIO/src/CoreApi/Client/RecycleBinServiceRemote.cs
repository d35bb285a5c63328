/*
 * Sends recycle-bin requests to a remote service: recording deletions one at a time or as a batch,
 * restoring one or many entries, looking up an entry's record type, and listing entries by
 * stockpoint and date range. Every method builds a content dictionary from the base class, appends
 * its arguments under keys spelled like their parameter names, and sends it under a fixed
 * operation name. Each Async twin does the same with the awaitable send. Where there is a result,
 * its type is set by the generic argument of the send call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class RecycleBinServiceRemote : ApiClientBase, IRecycleBinService
    {
        public RecycleBinServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // ServiceName is set once here, so every call in this class targets
            // "RecycleBinService".
            ServiceName = "RecycleBinService";
        }
        
        
        #region Methods
        
        #region Recycle
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public void Recycle(Principal p, string orgId, Guid deletedById, Guid deletedRecordId, string deletedRecordNumber, string description, byte recordType, bool markDeleted)
        {
            // The eight arguments go into the dictionary one by one: orgId as a string beside the
            // Guid ids, recordType as a single byte and markDeleted as a flag. None of them is
            // checked on this side before sending.
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "orgId", orgId);
            AppendContent(_dic, "deletedById", deletedById);
            AppendContent(_dic, "deletedRecordId", deletedRecordId);
            AppendContent(_dic, "deletedRecordNumber", deletedRecordNumber);
            AppendContent(_dic, "description", description);
            // recordType is appended as a byte here, while GetViewsByStockpoints sends a string
            // under the same "recordType" key, so the two methods take it in different forms.
            AppendContent(_dic, "recordType", recordType);
            AppendContent(_dic, "markDeleted", markDeleted);
            SendRequest("Recycle", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task RecycleAsync(Principal p, string orgId, Guid deletedById, Guid deletedRecordId, string deletedRecordNumber, string description, byte recordType, bool markDeleted)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "orgId", orgId);
            AppendContent(_dic, "deletedById", deletedById);
            AppendContent(_dic, "deletedRecordId", deletedRecordId);
            AppendContent(_dic, "deletedRecordNumber", deletedRecordNumber);
            AppendContent(_dic, "description", description);
            AppendContent(_dic, "recordType", recordType);
            AppendContent(_dic, "markDeleted", markDeleted);
            // The awaitable form uses the same "Recycle" operation name and the same keys as the
            // blocking version, so both reach one remote operation.
            await SendRequestAsync("Recycle", _dic);
        }
        #endregion
        
        #region BatchRecycle
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public void BatchRecycle(Principal p, List<ToRecycleDto> toRecycle)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            // The whole list travels as one entry under "toRecycle", so a batch goes out in a
            // single request rather than one request per record.
            AppendContent(_dic, "toRecycle", toRecycle);
            SendRequest("BatchRecycle", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task BatchRecycleAsync(Principal p, List<ToRecycleDto> toRecycle)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "toRecycle", toRecycle);
            await SendRequestAsync("BatchRecycle", _dic);
        }
        #endregion
        
        #region GetRecordTypeId
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public byte? GetRecordTypeId(Principal p, Guid recycleBinRecordId)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "recycleBinRecordId", recycleBinRecordId);
            // The result type is a nullable byte, so callers have to handle null as a possible
            // answer and not only a record type number.
            return SendRequest<byte?>("GetRecordTypeId", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task<byte?> GetRecordTypeIdAsync(Principal p, Guid recycleBinRecordId)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "recycleBinRecordId", recycleBinRecordId);
            return await SendRequestAsync<byte?>("GetRecordTypeId", _dic);
        }
        #endregion
        
        #region UnRecycle
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public void UnRecycle(Principal p, Guid recycleBinRecordId)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "recycleBinRecordId", recycleBinRecordId);
            // Restores one entry by its recycle-bin record id; UnRecycleMultiple sends a list of
            // such ids under its own key in a single request.
            SendRequest("UnRecycle", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task UnRecycleAsync(Principal p, Guid recycleBinRecordId)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "recycleBinRecordId", recycleBinRecordId);
            await SendRequestAsync("UnRecycle", _dic);
        }
        #endregion
        
        #region UnRecycleMultiple
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public void UnRecycleMultiple(Principal p, List<Guid> recycleBinRecordIds)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "recycleBinRecordIds", recycleBinRecordIds);
            // The list of ids is sent as one entry, so restoring several entries costs one round
            // trip.
            SendRequest("UnRecycleMultiple", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task UnRecycleMultipleAsync(Principal p, List<Guid> recycleBinRecordIds)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "recycleBinRecordIds", recycleBinRecordIds);
            await SendRequestAsync("UnRecycleMultiple", _dic);
        }
        #endregion
        
        #region GetViewsByStockpoints
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public List<RecycleBinViewDto> GetViewsByStockpoints(Principal p, List<Guid> stockpointIds, DateTime? startDate, DateTime? endDate, string recordType)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "stockpointIds", stockpointIds);
            // startDate and endDate are nullable and are appended unchanged, so either bound may
            // reach the service as null. The client neither checks the order of the two dates nor
            // fills in a default.
            AppendContent(_dic, "startDate", startDate);
            AppendContent(_dic, "endDate", endDate);
            AppendContent(_dic, "recordType", recordType);
            // The generic argument makes the send return the answer as a list of
            // RecycleBinViewDto.
            return SendRequest<List<RecycleBinViewDto>>("GetViewsByStockpoints", _dic);
        }
        
        /// <exception cref="ApiClientException">Thrown when an exception occurred on the other end.</exception>
        public async Task<List<RecycleBinViewDto>> GetViewsByStockpointsAsync(Principal p, List<Guid> stockpointIds, DateTime? startDate, DateTime? endDate, string recordType)
        {
            var _dic = GetContents();
            AppendContent(_dic, "p", p);
            AppendContent(_dic, "stockpointIds", stockpointIds);
            AppendContent(_dic, "startDate", startDate);
            AppendContent(_dic, "endDate", endDate);
            AppendContent(_dic, "recordType", recordType);
            // The awaitable form uses the same "GetViewsByStockpoints" name and the same five keys
            // as the blocking version.
            return await SendRequestAsync<List<RecycleBinViewDto>>("GetViewsByStockpoints", _dic);
        }
        #endregion
        
        #endregion

    }
}
