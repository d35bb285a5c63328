using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Item browser service for use with getting a list of items that are assigned to the calling user.
    /// This class is most useful with tools.
    /// </summary>
    /// <remarks>
    /// Creates a list of all eligable items for a particular user - eg. the set of 
    /// assets that is applicable for a particular user. See "GetItemsByAssignedToTable.sql"
    /// stored procedure for more information regarding the contents.
    /// </remarks>
    public interface IItemBrowserService
    {
        /// <summary>
        /// filter is a free-text string applied together with the criteria. Results are limited to
        /// items assigned to the principal.
        /// </summary>
        List<ItemBrowserView> GetItemsAssignedTo(Principal p, BrowserCriteria c,string filter);

        Task<List<ItemBrowserView>> GetItemsAssignedToAsync(Principal p, BrowserCriteria c,string filter);

    }

}
