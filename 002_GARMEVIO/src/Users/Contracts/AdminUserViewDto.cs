/*
 * Shows one admin user's name, org, account id and entity Guid, alongside eight nullable integer
 * ids, one per named area such as inspection, forms or training. Each id is null when no value is
 * present.
 */
using System;

namespace GARMEVIO.Users.Contracts
{
    public class AdminUserViewDto
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string OrgId { get; set; }
        public string UserAccountId { get; set; }
        public Guid EntityId { get; set; }
        public int? AdminUserId { get; set; }
        public int? InspectionUserId { get; set; }
        public int? JsaUserId { get; set; }
        public int? ObservationUserId { get; set; }
        public int? IncidentUserId { get; set; }
        public int? ScanUserId { get; set; }
        public int? FormsUserId { get; set; }
        public int? TrainingUserId { get; set; }
    }
}
