using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// A name with its id, as offered when creating an item (description, manufacturer...).
    /// </summary>
    public class CreateEntityModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
