/*
 * Carries one entity record in full: identity and hierarchy, audit fields, person and contact
 * details, employment and transfer-restriction dates, address, user-type flags, coordinates and a
 * custom field map. Most fields are strings or nullable and may be left unset.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Entities.Contracts
{
    public class EntityDto
    {
        public Guid Id { get; set; }

        public string OrgId { get; set; }

        public string EntityType { get; set; }

        public string Number { get; set; }

        public string Description { get; set; }

        public bool IsStockpoint { get; set; }

        /// <summary>
        /// Null means no parent; StockpointId below is a non-nullable Guid and reads Guid.Empty
        /// when unset.
        /// </summary>
        public Guid? ParentId { get; set; }

        public Guid StockpointId { get; set; }

        public Guid CreatedById { get; set; }

        public string CreatedBy { get; set; }

        /// <summary>
        /// Plain DateTime without an offset, so its time zone is whatever the sender used.
        /// </summary>
        public DateTime CreatedOn { get; set; }

        public Guid ModifiedById { get; set; }

        public string ModifiedBy { get; set; }

        public DateTime ModifiedOn { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string BarCode { get; set; }

        public Guid? DepartmentId { get; set; }

        public Guid? SupervisorId { get; set; }

        public string Phone { get; set; }

        public string Phone2 { get; set; }

        public string Email { get; set; }

        public string Notes { get; set; }

        public DateTime? HireDate { get; set; }

        public DateTime? TerminationDate { get; set; }

        public DateTime? InactiveDate { get; set; }

        /// <summary>
        /// Separate from InactiveDate; nothing here keeps the flag and the date in step.
        /// </summary>
        public bool Inactive { get; set; }

        public Guid? CostCenterId { get; set; }

        public Guid? CostCodeId { get; set; }

        /// <summary>
        /// The begin and end dates below are each nullable, so a restriction range may be open at
        /// either end.
        /// </summary>
        public bool IsTransferNotAllowed { get; set; }

        public DateTime? NoXferDateBegin { get; set; }

        public DateTime? NoXferDateEnd { get; set; }

        public string TransferNotAllowedReason { get; set; }

        public string Address { get; set; }

        public string Address2 { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string Zip { get; set; }

        public string Country { get; set; }

        public Guid? EmployeeTypeId { get; set; }

        public bool IsPocketPCUser { get; set; }

        public bool IsFieldUser { get; set; }

        public bool IsTWUser { get; set; }

        /// <summary>
        /// The only nullable user-type flag, so it can be unknown where the others default to
        /// false.
        /// </summary>
        public bool? IsCloudUser { get; set; }

        public bool IsVisible { get; set; }

        public string Username { get; set; }

        public bool Deleted { get; set; }

        public DateTime? DecommissionDate { get; set; }

        public Guid? ContractorId { get; set; }

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public bool IsFuelUser { get; set; }

        public string Status { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Values are typed as object, so consumers must cast or convert each entry; the map stays
        /// null unless set.
        /// </summary>
        public Dictionary<string, object> CustomField { get; set; }
    }
}
