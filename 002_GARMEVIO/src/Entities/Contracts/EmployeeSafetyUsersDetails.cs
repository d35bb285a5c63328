/*
 * Expands an employee's per-area user ids into id, name and active-flag triples, plus whether the
 * org is mapped to a safety account. Each triple is nullable and independent, so one area can be
 * filled while others stay null. Two areas are named differently from EmployeeSafetyUsers
 * (ObservationsUserId against ObservationUserId, SafetyScanUserId against ScanUserId), so any copy
 * between the two types by property name misses them.
 */
namespace GARMEVIO.Entities.Contracts
{
    public class EmployeeSafetyUsersDetails
    {
        // Inspections
        public int? InspectionUserId { get; set; }

        public string InspectionUserName { get; set; }

        public bool? InspectionUserIsActive { get; set; }

        // Forms
        public int? FormsUserId { get; set; }

        public string FormsUserName { get; set; }

        public bool? FormsUserIsActive { get; set; }

        // Incidents
        public int? IncidentUserId { get; set; }

        public string IncidentUserName { get; set; }

        public bool? IncidentUserIsActive { get; set; }

        // Jsa
        public int? JsaUserId { get; set; }

        public string JsaUserName { get; set; }

        public bool? JsaUserIsActive { get; set; }

        // Observations
        public int? ObservationsUserId { get; set; }

        public string ObservationsUserName { get; set; }

        public bool? ObservationsUserIsActive { get; set; }

        // SafetyScan
        public int? SafetyScanUserId { get; set; }

        public string SafetyScanUserName { get; set; }

        public bool? SafetyScanUserIsActive { get; set; }

        // Admin
        public int? AdminUserId { get; set; }

        public string AdminUserName { get; set; }

        public bool? AdminUserIsActive { get; set; }
        
        //Training
        public int? TrainingUserId { get; set; }

        public string TrainingUserName { get; set; }

        public bool? TrainingUserIsActive { get; set; }

        /// <summary>
        /// Non-nullable, so it reads false when never set.
        /// </summary>
        public bool IsOrgMappedToSafetyAccount { get; set; }
    }
}
