using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Extended browser service for use with retrieving extended tool or material information. 
    /// </summary>
    /// <remarks>In addition to receiving the relevant fields for tools or materials, users can also receive the price and extended price of an item.
    /// We would rather have this separated from <see cref="IBrowserService"/> so that the manner in which prices are fetched can be changed 
    /// at a later point in time.</remarks>
    public interface IExtendedBrowserService
    {
        /// <summary>
        /// Returns the same kind of rows as IBrowserService.Get, extended with price and
        /// extended-price information.
        /// </summary>
        List<ExtendedBrowserView> GetExtended(BrowserCriteria criteria, string orgId);

        Task<List<ExtendedBrowserView>> GetExtendedAsync(BrowserCriteria criteria, string orgId);

        /// <summary>
        /// Every filter except stockpointId is nullable or a string, so it can be left out.
        /// includeReinstatement decides whether reinstated entries are returned. The signature
        /// matches ILostFoundService.GetLostFoundBrowserViews.
        /// </summary>
        List<LostFoundBrowserViewDto> GetLostFoundBrowserViews(string orgId, Guid stockpointId, Guid? categoryId, Guid? assignToId, string itemNumberOrBarCode, Guid? itemId, Guid? supervisorId, DateTime? beginDate, DateTime? endDate, Guid? reasonToId, Guid? statusToId, bool includeReinstatement);
        Task<List<LostFoundBrowserViewDto>> GetLostFoundBrowserViewsAsync(string orgId, Guid stockpointId, Guid? categoryId, Guid? assignToId, string itemNumberOrBarCode, Guid? itemId, Guid? supervisorId, DateTime? beginDate, DateTime? endDate, Guid? reasonToId, Guid? statusToId, bool includeReinstatement);
    }
}
