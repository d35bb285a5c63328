/*
 * Forwards IBlobsService calls to ApiClientBase in a blocking and an awaitable form. Each method
 * copies its arguments into the GetContents dictionary by AppendContent and sends them with a
 * constant method name. Unlike the other methods, GetBytes and its twin take a plain orgId string
 * instead of a Principal.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Files.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class BlobsServiceRemote : ApiClientBase, IBlobsService
  {
        public BlobsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "BlobsService";
        }

        /// <summary>
        /// The byte array read back by SendRequest&lt;byte[]&gt; is returned as is. orgId and
        /// blobId are the only inputs, so no principal is part of this request.
        /// </summary>
        public byte[] GetBytes(string orgId, System.Guid blobId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "orgId", orgId);
            this.AppendContent(items, "blobId", blobId);
            const string methodName = "GetBytes";
            return this.SendRequest<byte[]>(methodName, items, true);
        }

        public async Task<byte[]> GetBytesAsync(string orgId, System.Guid blobId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "orgId", orgId);
            this.AppendContent(items, "blobId", blobId);
            const string methodName = "GetBytes";
            return await this.SendRequestAsync<byte[]>(methodName, items, true);
        }

        /// <summary>
        /// The image array goes into the same string dictionary as the Guid and the principal, so
        /// it must end up in string form there. That string form grows with the array's length.
        /// </summary>
        public void SaveModelImage(GARMEVIO.Users.Client.Principal p, System.Guid masterId, byte[] image) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "masterId", masterId);
            this.AppendContent(items, "image", image);
            const string methodName = "SaveModelImage";
            this.SendRequest(methodName, items, true);
        }

        public async Task SaveModelImageAsync(GARMEVIO.Users.Client.Principal p, System.Guid masterId, byte[] image) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "masterId", masterId);
            this.AppendContent(items, "image", image);
            const string methodName = "SaveModelImage";
            await this.SendRequestAsync(methodName, items, true);
        }

        /// <summary>
        /// Sends the whole id list under one key and reads back a Guid-to-string dictionary.
        /// Duplicates in ids are passed along unchanged, while the returned Dictionary can hold
        /// each Guid key at most once.
        /// </summary>
        public System.Collections.Generic.Dictionary<System.Guid, string> MapIdToBlobName(GARMEVIO.Users.Client.Principal p, System.Collections.Generic.List<System.Guid> ids) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "ids", ids);
            const string methodName = "MapIdToBlobName";
            return this.SendRequest<System.Collections.Generic.Dictionary<System.Guid, string>>(methodName, items, true);
        }

        public async Task<System.Collections.Generic.Dictionary<System.Guid, string>> MapIdToBlobNameAsync(GARMEVIO.Users.Client.Principal p, System.Collections.Generic.List<System.Guid> ids) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "ids", ids);
            const string methodName = "MapIdToBlobName";
            return await this.SendRequestAsync<System.Collections.Generic.Dictionary<System.Guid, string>>(methodName, items, true);
        }
    }
}
