/*
 * Links a user account id to an employee Guid within a named org.
 */
using System;

namespace GARMEVIO.Users.Contracts
{
    public class UserAccountEmployee
    {
        public string OrgId { get; set; }
        public string OrgName { get; set; }
        public string UserAccountId { get; set; }
        public Guid EmployeeId { get; set; }
    }
}
