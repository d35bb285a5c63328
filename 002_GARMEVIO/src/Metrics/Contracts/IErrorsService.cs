/*
 * Saves one error record keyed by a caller-supplied Guid, with optional priority and creation
 * time; SaveAsync is the Task-returning twin.
 */
using System;
using System.Threading.Tasks;

namespace GARMEVIO.Metrics.Contracts
{
    public interface IErrorsService
    {
        void Save(GARMEVIO.Users.Client.Principal p, Guid id, string formName, string message, string stackTrace, string notes, int? priority, DateTime? createdOn, string appVersion);

        Task SaveAsync(GARMEVIO.Users.Client.Principal p, Guid id, string formName, string message, string stackTrace, string notes, int? priority, DateTime? createdOn, string appVersion);
    }
}
