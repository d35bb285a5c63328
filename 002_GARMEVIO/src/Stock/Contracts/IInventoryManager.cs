using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Inventory manager interface
    /// </summary>
    public interface IInventoryManager
    {
        /// <summary>
        /// Marks a list of items as sent and updates the stock report accordingly
        /// </summary>
        void SendItems(List<Guid> itemIds, GARMEVIO.Users.Client.Principal p);

        /// <summary>
        /// Marks a list of items as sent and updates the stock report accordingly
        /// </summary>
        Task SendItemsAsync(List<Guid> itemIds, GARMEVIO.Users.Client.Principal p);
    }
}
