using System;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Invkeys service for use with fetching <see cref="InventoryKey"/>s 
    /// instead of <see cref="InventoryDto"/>s.
    /// </summary>
    public interface IInvKeysService
    {
        /// <summary>
        /// Get the <see cref="InventoryKey"/> associated with <see cref="Guid"/>.
        /// </summary>
        InventoryKey Get(string orgId, Guid inventoryKeyId);

        /// <summary>
        /// Asynchronous form of Get by key id.
        /// </summary>
        Task<InventoryKey> GetAsync(string orgId,Guid inventoryKeyId);

        /// <summary>
        /// Looks up a key by its hash string instead of its Guid id.
        /// </summary>
        InventoryKey Get(string orgId, string invKeyHash);

        Task<InventoryKey> GetAsync(string orgId, string invKeyHash);

        /// <summary>
        /// Reverse lookup from a key to the Guid id that the Get overloads accept.
        /// </summary>
        Guid GetKeyId(string orgId,InventoryKey key);

        Task<Guid> GetKeyIdAsync(string orgId, InventoryKey key);
    }

}
