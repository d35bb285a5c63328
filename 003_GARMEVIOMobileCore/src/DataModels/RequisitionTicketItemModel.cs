/*
 * Holds one requested line of a requisition: item, model and description ids, display text, and
 * the requested, fulfilled and undecided quantities.
 */
using System;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class RequisitionTicketItemModel
    {
        public string ItemType { get; set; }
        public Guid? RequisitionId { get; set; }
        public Guid? ItemId { get; set; }
        public Guid? DescriptionId { get; set; }
        public Guid? ModelId { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string OrgId { get; set; }
        public string Id { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The three quantity counts are independent integers, and nothing here checks that they
        /// add up.
        /// </summary>
        public int RequestedQuantity { get; set; }
        public int FulfilledQuantity { get; set; }
        public int UndecidedQuantity { get; set; }
        public bool Generic { get; set; }
        public string ImageUrl { get; set; }
    }
}
