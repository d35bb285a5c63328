using System;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The entity or item picked in a list: its id, display name and value (e.g. item type name).
    /// </summary>
    public class ItemSelectedEventArgs : EventArgs
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
