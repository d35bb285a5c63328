/*
 * Declares a single search over GPS-tracked items that takes a Principal and a search DTO and
 * returns one result object, with an async twin.
 */
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Tracking.Contracts
{
    public interface ITrackedItemService
    {
        SearchGpsTrackedItemResult SearchGpsTrackedItems(Principal p, SearchGpsTrackedItemDto searchGpsTrackedItemDto);
        Task<SearchGpsTrackedItemResult> SearchGpsTrackedItemsAsync(Principal p, SearchGpsTrackedItemDto searchGpsTrackedItemDto);
    }
}
