/*
 * Holds a verify ticket's id, number, creation time, assignee and stockpoint. ImageUrl reads its
 * icon from AppInfo.Material.Icons.VerifyTicketIcon on each access.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class VerifyTicketModel
    {
        public Guid Id { get; set; }
        public string Number { get; set; }
        public DateTime CreatedOn { get; set; }
        public string AssignedTo { get; set; }
        public Guid StockpointId { get; set; }
        public string ImageUrl => AppInfo.Material.Icons.VerifyTicketIcon;
    }
}
