/*
 * Declares recycle bin operations: put one record or a batch into the bin, read a bin record's
 * type, restore one or several bin records, and list bin views for stockpoints. Each blocking
 * method has a Task-returning twin with identical parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Lists.Contracts
{
    public interface IRecycleBinService
    {
        /// <summary>
        /// Returns nothing, while the restore calls below are keyed by a recycle bin record id
        /// rather than by deletedRecordId. The record type is a byte here and in GetRecordTypeId.
        /// </summary>
        void Recycle(GARMEVIO.Users.Client.Principal p, string orgId, Guid deletedById, Guid deletedRecordId, string deletedRecordNumber, string description, byte recordType, bool markDeleted);

        Task RecycleAsync(GARMEVIO.Users.Client.Principal p, string orgId, Guid deletedById, Guid deletedRecordId, string deletedRecordNumber, string description, byte recordType, bool markDeleted);

        void BatchRecycle(GARMEVIO.Users.Client.Principal p, List<ToRecycleDto> toRecycle);

        Task BatchRecycleAsync(GARMEVIO.Users.Client.Principal p, List<ToRecycleDto> toRecycle);

        byte? GetRecordTypeId(GARMEVIO.Users.Client.Principal p, Guid recycleBinRecordId);

        Task<byte?> GetRecordTypeIdAsync(GARMEVIO.Users.Client.Principal p, Guid recycleBinRecordId);

        void UnRecycle(GARMEVIO.Users.Client.Principal p, Guid recycleBinRecordId);

        Task UnRecycleAsync(GARMEVIO.Users.Client.Principal p, Guid recycleBinRecordId);

        void UnRecycleMultiple(GARMEVIO.Users.Client.Principal p, List<Guid> recycleBinRecordIds);

        Task UnRecycleMultipleAsync(GARMEVIO.Users.Client.Principal p, List<Guid> recycleBinRecordIds);

        /// <summary>
        /// Filters on a list of stockpoints and two nullable dates, but takes the record type as a
        /// string rather than the byte used by Recycle.
        /// </summary>
        List<RecycleBinViewDto> GetViewsByStockpoints(GARMEVIO.Users.Client.Principal p, List<Guid> stockpointIds, DateTime? startDate, DateTime? endDate, string recordType);

        Task<List<RecycleBinViewDto>> GetViewsByStockpointsAsync(GARMEVIO.Users.Client.Principal p, List<Guid> stockpointIds, DateTime? startDate, DateTime? endDate, string recordType);
    }
}
