/*
 * Declares lost-and-found operations: reinstating lost items into stock, setting a retired date,
 * listing and detailing records, and deleting them. Every operation has a synchronous form and a
 * Task-returning twin with the same arguments. ReinstateAll works on a batch of reinstatement
 * records under a principal. Reinstate instead targets one record by id, with a quantity and an
 * InventoryKey that locates the stock to restore.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// LostFound Service
    /// </summary>
    public interface ILostFoundService
    {
        void ReinstateAll(GARMEVIO.Users.Client.Principal principal, IEnumerable<LostFoundReinstatementDto> lostFoundReinstatementDtos, DateTime? reinstateDate);
        Task ReinstateAllAsync(GARMEVIO.Users.Client.Principal principal, IEnumerable<LostFoundReinstatementDto> lostFoundReinstatementDtos, DateTime? reinstateDate);

        /// <summary>
        /// Takes orgId third, after the record id and quantity, while the other methods here lead
        /// with it or with a principal.
        /// </summary>
        void Reinstate(Guid lostFoundId, int quantity, string orgId, InventoryKey key, DateTime? reinstateDate);
        Task ReinstateAsync(Guid lostFoundId, int quantity, string orgId, InventoryKey key, DateTime? reinstateDate);

        /// <summary>
        /// Reports its outcome as a bool, unlike the void Reinstate and delete methods.
        /// </summary>
        bool SetRetiredDate(string orgId, Guid lostFoundId, DateTime retiredDate);
        Task<bool> SetRetiredDateAsync(string orgId, Guid lostFoundId, DateTime retiredDate);

        /// <summary>
        /// Get all of the <see cref="LostFoundBrowserViewDto"/>s associated filtered by the supplied
        /// arguments.
        /// </summary>
        List<LostFoundBrowserViewDto> GetLostFoundBrowserViews(string orgId , Guid stockpointId, Guid? categoryId, Guid? assignToId, string itemNumberOrBarCode, Guid? itemId, Guid? supervisorId, DateTime? beginDate, DateTime? endDate, Guid? reasonToId, Guid? statusToId, bool includeReinstatement);
        /// <summary>
        /// Get all of the <see cref="LostFoundBrowserViewDto"/>s associated filtered by the supplied
        /// arguments.
        /// </summary>
        Task<List<LostFoundBrowserViewDto>> GetLostFoundBrowserViewsAsync(string orgId , Guid stockpointId, Guid? categoryId, Guid? assignToId, string itemNumberOrBarCode, Guid? itemId, Guid? supervisorId, DateTime? beginDate, DateTime? endDate, Guid? reasonToId, Guid? statusToId, bool includeReinstatement);

        LostFoundDetailDto GetLostFoundDetail(string orgId, Guid lostFoundId);

        Task<LostFoundDetailDto> GetLostFoundDetailAsync(string orgId, Guid lostFoundId);

        void DeleteLostFoundItems(string orgId, List<Guid> lostFoundIds);

        Task DeleteLostFoundItemsAsync(string orgId, List<Guid> lostFoundIds);
    }
}
