/*
 * Declares saves of session events carrying the session, install and entity ids, a
 * SessionEventType, a Source and platform strings, with an org id passed alongside the Principal.
 * Save and BeginSave each have a Task-returning twin.
 */
using System;
using System.Threading.Tasks;

namespace GARMEVIO.Metrics.Contracts
{
    public interface ISessionEventsService
    {
        void Save(GARMEVIO.Users.Client.Principal p, Guid id, string orgId, Guid sessionId, Guid installId, Guid entityId, DateTime createdOn, SessionEventType type, Source source, string version, string platform, string osVersion, string osProductName, string machineName);

        Task SaveAsync(GARMEVIO.Users.Client.Principal p, Guid id, string orgId, Guid sessionId, Guid installId, Guid entityId, DateTime createdOn, SessionEventType type, Source source, string version, string platform, string osVersion, string osProductName, string machineName);

        /// <summary>
        /// Takes exactly the same parameters as Save and also returns nothing, so the signatures
        /// alone don't tell the two apart.
        /// </summary>
        void BeginSave(GARMEVIO.Users.Client.Principal p, Guid id, string orgId, Guid sessionId, Guid installId, Guid entityId, DateTime createdOn, SessionEventType type, Source source, string version, string platform, string osVersion, string osProductName, string machineName);

        Task BeginSaveAsync(GARMEVIO.Users.Client.Principal p, Guid id, string orgId, Guid sessionId, Guid installId, Guid entityId, DateTime createdOn, SessionEventType type, Source source, string version, string platform, string osVersion, string osProductName, string machineName);
    }
}
