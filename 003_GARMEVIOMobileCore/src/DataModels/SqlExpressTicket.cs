/*
 * Stores the express check in or check out ticket as one SQLite row; the chosen location,
 * employee, cost center, cost code and responsible party are each kept as an id with its display
 * name.
 */
using System;
using SQLite;

namespace GARMEVIO.Mobile.Core.DataModels
{
    /// <summary>
    /// The single express check in / check out ticket: the location, employee and cost settings.
    /// </summary>
    public class SqlExpressTicket
    {
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
        public Guid RecordId { get; set; }
        public bool IsExpressCheckIn { get; set; }
        public Guid LocationId { get; set; }
        public string LocationName { get; set; }
        public Guid CostCenterId { get; set; }
        public string CostCenterName { get; set; }
        public Guid CostCodeId { get; set; }
        public string CostCodeName { get; set; }
        public Guid EmployeeId { get; set; }
        public string EmployeeName { get; set; }
        public Guid ResponsiblePartyId { get; set; }
        public string ResponsiblePartyName { get; set; }
        /// <summary>
        /// ReturnDate is nullable, so a ticket can be stored without a return date.
        /// </summary>
        public DateTime? ReturnDate { get; set; }
    }
}
