/*
 * Declares one read of PriceImportItemReadDto records for an org and a price import Guid, as a
 * blocking call and a Task-returning twin.
 */
#region System
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
#endregion //System

using GARMEVIO.VendorPricing.Contracts.Dto;


namespace GARMEVIO.VendorPricing.Contracts.Interfaces
{
    public interface IPriceImportItemService
    {
        List<PriceImportItemReadDto> GetPriceImportReadItems(string orgId, Guid priceImportId);
        Task<List<PriceImportItemReadDto>> GetPriceImportReadItemsAsync(string orgId, Guid priceImportId);
    }
}
