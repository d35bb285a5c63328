/*
 * Describes a signed-in user as an employee in an org, with the sets of permission and entitlement
 * names they hold. A Principal ties a session and time offset to two such users, the one acted as
 * and the one logged in as.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Users.Client
{
    public class AuthenticatedUser
    {
        public Guid EmployeeId { get; set; }
        public string OrgId { get; set; }
        public Guid CurrentStockpointId { get; set; }
        public HashSet<string> Permissions { get; set; }
        public HashSet<string> Entitlements { get; set; }
        public bool IsImpersonation { get; set; }
        public string Description { get; set; }
    }
    public class Principal
    {
        public Guid SessionId { get; set; }
        public double? TimeOffset { get; set; }
        public AuthenticatedUser ActingAs { get; set; }
        public AuthenticatedUser LoggedInAs { get; set; }
    }
}
