using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>Provides ability to delete multiple items from badger database.</summary>
    public interface IItemDeletionService
    {
        /// <summary>
        /// Accepts any sequence of keys, so a lazy enumerable may be enumerated by the
        /// implementation.
        /// </summary>
        void Delete(Principal principal, IEnumerable<InventoryKey> inventoryKeys);

        Task DeleteAsync(Principal principal, IEnumerable<InventoryKey> inventoryKeys);

    }
}
