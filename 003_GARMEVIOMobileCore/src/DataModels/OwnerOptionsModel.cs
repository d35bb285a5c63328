/*
 * Pairs an owner id and description with its available quantity and an InvKeyHash string.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class OwnerOptionsModel
    {
        public Guid OwnerId { get; set; }
        public string OwnerDescription { get; set; }
        public int QuantityAvailable { get; set; }
        public string InvKeyHash { get; set; }
    }
}
