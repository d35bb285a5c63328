using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// The single pending transfer ticket: the move ticket's columns plus the responsible party,
    /// who delivers, the return date and the document number.
    /// </summary>
    public class SqlTransferTicket : SqlMoveTicket
    {
        public Guid? ToResponsiblePartyId { get; set; }
        public string ToResponsiblePartyName { get; set; }
        public Guid? DeliveredById { get; set; }
        public string DeliveredByName { get; set; }
        public DateTime? ReturnDate { get; set; }
        public string DocumentNo { get; set; }
    }
}
