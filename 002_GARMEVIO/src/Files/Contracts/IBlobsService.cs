/*
 * Declares raw blob reads by orgId and blob id that return byte arrays. It also declares, for a
 * Principal, saving a model image by masterId and mapping a list of ids to blob names in a
 * Dictionary. Each call has a Task twin.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Files.Contracts
{
    public interface IBlobsService
    {
        #region Blobs
        byte[] GetBytes(string orgId, Guid blobId);
        Task<byte[]> GetBytesAsync(string orgId, Guid blobId);
        #endregion

        #region Tools
        void SaveModelImage(Principal p, Guid masterId, byte[] image);
        Task SaveModelImageAsync(Principal p, Guid masterId, byte[] image);
        Dictionary<Guid, string> MapIdToBlobName(Principal p, List<Guid> ids);
        Task<Dictionary<Guid, string>> MapIdToBlobNameAsync(Principal p, List<Guid> ids);
        #endregion
    }
}
