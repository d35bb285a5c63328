/*
 * Event data pairing an owner Guid and InvKeyHash with a chosen quantity.
 */
using System;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class QuantityOwnershipEventArgs : EventArgs
    {
        public Guid OwnerId { get; set; }
        public string InvKeyHash { get; set; }
        public int ChosenQuantity { get; set; }
    }
}
