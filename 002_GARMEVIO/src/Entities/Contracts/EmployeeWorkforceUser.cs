/*
 * Links an asset employee id to a workforce user id within one org.
 */
using System;

namespace GARMEVIO.Entities.Contracts
{
    public class EmployeeWorkforceUser
    {
        public string OrgId { get; set; }

        public Guid AssetEmployeeId { get; set; }

        public Guid WorkforceUserId { get; set; }
    }
}
