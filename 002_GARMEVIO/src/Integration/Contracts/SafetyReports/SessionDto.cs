/*
 * Describes one session: id, token, deletion flag, grant and last-verified times, lifetime in
 * seconds, unified flag, account and employee links, and the same per-area user ids as
 * EmployeeSafetyUsers.
 */
using System;

namespace GARMEVIO.Integration.Contracts.SafetyReports
{
    public class SessionDto
    {
        public Guid SessionId { get; set; }
        public string Token { get; set; }
        public bool Deleted { get; set; }
        public DateTime GrantedOn { get; set; }
        public DateTime LastVerified { get; set; }
        /// <summary>
        /// Whole seconds as an int, so 3600 means one hour; nothing here compares it with
        /// LastVerified.
        /// </summary>
        public int TimeToLiveSeconds { get; set; }
        public bool IsUnified { get; set; }
        public string UserAccountId { get; set; }
        public Guid? EmployeeId { get; set; }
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
