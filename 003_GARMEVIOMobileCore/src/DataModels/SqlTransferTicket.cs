using System;
using SQLite;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// The single pending transfer ticket.
    /// </summary>
    public class SqlTransferTicket : ITransferToEntity
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public Guid RecordId { get; set; }
        public Guid FromId { get; set; }
        public string FromName { get; set; }
        public Guid FromCostCenterId { get; set; }
        public string FromCostCenterName { get; set; }
        public Guid FromCostCodeId { get; set; }
        public string FromCostCodeName { get; set; }
        public bool HasExplicitFrom { get; set; }
        public Guid ToId { get; set; }
        public string ToName { get; set; }
        public EntityType? ToType { get; set; }
        public Guid ToCostCenterId { get; set; }
        public string ToCostCenterName { get; set; }
        public Guid ToCostCodeId { get; set; }
        public string ToCostCodeName { get; set; }
        public Guid? ToResponsiblePartyId { get; set; }
        public string ToResponsiblePartyName { get; set; }
        public string Notes { get; set; }
        public Guid? DeliveredById { get; set; }
        public string DeliveredByName { get; set; }
        public DateTime? ReturnDate { get; set; }
        public string DocumentNo { get; set; }
    }
}
