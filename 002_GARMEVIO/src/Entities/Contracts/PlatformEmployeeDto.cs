/*
 * Bundles an asset employee id with its EmployeeSafetyUsers record and an optional workforce user
 * id.
 */
using System;

namespace GARMEVIO.Entities.Contracts
{
    public class PlatformEmployeeDto
    {
        public Guid AssetEmployeeId { get; set; }

        public EmployeeSafetyUsers EmployeeSafetyUsers { get; set; }

        public Guid? WorkforceUserId { get; set; }
    }
}
