/*
 * Merges several masters into one target master on behalf of a principal, blocking or
 * Task-returning.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Stock.Contracts
{
    public interface IModelMergeService
    {
        void Merge(Principal principal, Guid masterIdToMergeInto, IEnumerable<Guid> masterIdsToMergeFrom);

        Task MergeAsync(Principal principal, Guid masterIdToMergeInto, IEnumerable<Guid> masterIdsToMergeFrom);
    }
}
