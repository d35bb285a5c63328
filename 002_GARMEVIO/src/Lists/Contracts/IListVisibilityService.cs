/*
 * Declares how list items are made visible at a stockpoint, either one item at a time or as a
 * batch for one ListTypes value, with a Task-returning twin for each method.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Lists.Contracts
{
    public interface IListVisibilityService
    {
        void InsertListVis(GARMEVIO.Users.Client.Principal p, Guid stockpointId, Guid listItemId);

        Task InsertListVisAsync(GARMEVIO.Users.Client.Principal p, Guid stockpointId, Guid listItemId);

        /// <summary>
        /// Each update is a pair of Guids, and listType names the list that the pairs belong to.
        /// </summary>
        void UpdateListVisibility(GARMEVIO.Users.Client.Principal p, Guid stockpointId, List<KeyValuePair<Guid, Guid>> updates, ListTypes listType);

        Task UpdateListVisibilityAsync(GARMEVIO.Users.Client.Principal p, Guid stockpointId, List<KeyValuePair<Guid, Guid>> updates, ListTypes listType);
    }
}
