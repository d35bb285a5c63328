/*
 * Ties one org's entity to a set of integer user ids, one per named area; each id is nullable, so
 * an area with no linked user stays null.
 */
using System;

namespace GARMEVIO.Entities.Contracts
{
    public class EmployeeSafetyUsers
    {
        public string OrgId { get; set; }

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
