using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Service for reading kit contents and for resolving the top-level kit of an item.
    /// </summary>
    public interface IKitsService
    {
        /// <summary>
        /// kitAssignmentId and itemId are optional filters on the contents.
        /// </summary>
        List<BrowserView> GetKitContents(string orgId, Guid kitId, Guid? kitAssignmentId, Guid? itemId);

        Task<List<BrowserView>> GetKitContentsAsync(string orgId, Guid kitId, Guid? kitAssignmentId = null, Guid? itemId = null);

        /// <summary>
        /// Resolves the outermost kit that contains the item.
        /// </summary>
        Guid GetTopKitId(string orgId, Guid itemId);

        Task<Guid> GetTopKitIdAsync(string orgId, Guid itemId);

        /// <summary>
        /// Get the contents of a set of kits by the kit ids
        /// </summary>
        List<BrowserView> GetKitsContents(string orgId, List<Guid> kitIds, Guid? kitAssignmentId, Guid? itemId);

        /// <summary>
        /// Get the contents of a set of kits by the kit ids
        /// </summary>
        Task<List<BrowserView>> GetKitsContentsAsync(string orgId, List<Guid> kitIds, Guid? kitAssignmentId, Guid? itemId);
    }
}
