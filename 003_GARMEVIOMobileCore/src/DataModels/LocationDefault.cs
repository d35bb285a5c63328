/*
 * Pairs an entity id with its description text.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class LocationDefault
    {
        public Guid EntityId { get; set; }
        public string Description { get; set; }
    }
}
