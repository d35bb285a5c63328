using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// A chosen entity (location, employee, cost center or cost code) to write into a ticket.
    /// </summary>
    public class UpdateSelectedItem
    {
        public Guid Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Nothing chosen: the id is Guid.Empty.
        /// </summary>
        public bool IsEmpty => Id == Guid.Empty;

        public static UpdateSelectedItem Create(Guid id, string name)
        {
            return new UpdateSelectedItem { Id = id, Name = name };
        }
    }
}
