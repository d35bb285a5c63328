/*
 * Client for the inventory-key contract: lookups of a key by id or by hash, and lookup of a key's
 * id from the key itself. Every method sends orgId first, then one identifying argument. The
 * operation names sent differ from the C# method names, so the mapping lives only in these
 * literals.
 */
namespace GARMEVIO.CoreApi.Client
{
    public class InvKeysServiceRemote : GARMEVIO.CoreApi.Client.ApiClientBase, GARMEVIO.Stock.Contracts.IInvKeysService
    {
        public InvKeysServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "InvKeysService";
        }

        /// <summary>
        /// Overloaded with the string-hash version below. C# overload resolution picks the method,
        /// but on the wire the two are told apart only by their operation names, "GetById" and
        /// "GetByHash".
        /// </summary>
        public GARMEVIO.Stock.Contracts.InventoryKey Get(System.String orgId, System.Guid inventoryKeyId)
        {
            var postContents = GetContents();
            // orgId is the first key in every payload here, and no principal is sent, unlike most
            // of the other clients alongside.
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "inventoryKeyId", inventoryKeyId);
            string fnName = "GetById";
            return SendRequest<GARMEVIO.Stock.Contracts.InventoryKey>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<GARMEVIO.Stock.Contracts.InventoryKey> GetAsync(System.String orgId, System.Guid inventoryKeyId)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "inventoryKeyId", inventoryKeyId);
            string fnName = "GetById";
            return await SendRequestAsync<GARMEVIO.Stock.Contracts.InventoryKey>(fnName, postContents);
        }

        public GARMEVIO.Stock.Contracts.InventoryKey Get(System.String orgId, System.String invKeyHash)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "invKeyHash", invKeyHash);
            // The hash travels under "invKeyHash" as a plain string. Because the Guid and string
            // overloads share the name Get, passing a string always reaches this method rather
            // than the id lookup.
            string fnName = "GetByHash";
            return SendRequest<GARMEVIO.Stock.Contracts.InventoryKey>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<GARMEVIO.Stock.Contracts.InventoryKey> GetAsync(System.String orgId, System.String invKeyHash)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "invKeyHash", invKeyHash);
            string fnName = "GetByHash";
            return await SendRequestAsync<GARMEVIO.Stock.Contracts.InventoryKey>(fnName, postContents);
        }

        public System.Guid GetKeyId(System.String orgId, GARMEVIO.Stock.Contracts.InventoryKey key)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "key", key);
            // The whole InventoryKey object is serialized under "key", and only a Guid is read
            // back. This is the inverse of the GetById lookup above.
            string fnName = "GetKeyIdByKey";
            return SendRequest<System.Guid>(fnName, postContents);
        }

        public async System.Threading.Tasks.Task<System.Guid> GetKeyIdAsync(System.String orgId, GARMEVIO.Stock.Contracts.InventoryKey key)
        {
            var postContents = GetContents();
            AppendContent(postContents, "orgId", orgId);
            AppendContent(postContents, "key", key);
            string fnName = "GetKeyIdByKey";
            return await SendRequestAsync<System.Guid>(fnName, postContents);
        }
    }
}
