using System;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Service used to manage draft transfers.
    /// </summary>
    public interface IDraftTransferService
    {
        /// <summary>
        /// Soft deletes a draft by setting <see cref="DraftTransfer.IsActive"/> to false
        /// if <see cref="softDelete"/> is true otherwise its hard deleted.
        /// </summary>
        /// <param name="softDelete">If true, item is soft deleted, otherwise its hard deleted.</param>
        void DeleteDraft(string orgId, System.Guid draftId, bool softDelete);

        /// <summary>
        /// Soft deletes a draft by setting <see cref="DraftTransfer.IsActive"/> to false
        /// if <see cref="softDelete"/> is true otherwise its hard deleted.
        /// </summary>
        /// <param name="softDelete">If true, item is soft deleted, otherwise its hard deleted.</param>
        Task DeleteDraftAsync(string orgId, System.Guid draftId, bool softDelete);
    }

}
