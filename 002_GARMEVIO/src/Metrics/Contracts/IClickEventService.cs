/*
 * Records click events of a ClickEventType, with optional anonymous user, session and install ids
 * plus free-form string properties; Save has a Task-returning twin.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Metrics.Contracts
{
    /// <summary>
    /// The values are implicit, so Track is 0 and Screen is 1.
    /// </summary>
    public enum ClickEventType
    {
        Track,
        Screen
    }

    public interface IClickEventService
    {
        void Save(GARMEVIO.Users.Client.Principal p, Guid clickEventId, Guid? anonUserId, Guid? sessionEventId, Guid? installId, string version, string module, string name, ClickEventType type, Source source, Dictionary<string, string> props, DateTime recordedOn);

        Task SaveAsync(GARMEVIO.Users.Client.Principal p, Guid clickEventId, Guid? anonUserId, Guid? sessionEventId, Guid? installId, string version, string module, string name, ClickEventType type, Source source, Dictionary<string, string> props, DateTime recordedOn);
    }
}
