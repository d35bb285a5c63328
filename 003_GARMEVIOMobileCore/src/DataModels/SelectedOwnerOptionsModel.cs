/*
 * Records the quantity chosen from one owner, keyed by owner id and InvKeyHash.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class SelectedOwnerOptionsModel
    {
        public Guid OwnerId { get; set; }
        public string InvKeyHash { get; set; }
        public int QuantityChosen { get; set; }
    }
}
