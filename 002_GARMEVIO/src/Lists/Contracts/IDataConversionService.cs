/*
 * Declares data conversion jobs that merge rows. Both calls return a Guid rather than a merge
 * result, and each has a Task-returning twin with identical parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Lists.Contracts
{
    public interface IDataConversionService
    {
        Guid BeginMergeByPrimaryKeyJob(GARMEVIO.Users.Client.Principal p, DataConversionMergeCriteria criteria);

        Task<Guid> BeginMergeByPrimaryKeyJobAsync(GARMEVIO.Users.Client.Principal p, DataConversionMergeCriteria criteria);

        /// <summary>
        /// The target table and id column arrive as plain strings, with an org id string and a
        /// requesting user Guid passed alongside the Principal.
        /// </summary>
        Guid BeginMergeRowsJob(GARMEVIO.Users.Client.Principal p, string orgId, string tableName, string idColumnName, List<Guid> replaceThese, Guid replaceWith, Guid requestedById);

        Task<Guid> BeginMergeRowsJobAsync(GARMEVIO.Users.Client.Principal p, string orgId, string tableName, string idColumnName, List<Guid> replaceThese, Guid replaceWith, Guid requestedById);
    }
}
