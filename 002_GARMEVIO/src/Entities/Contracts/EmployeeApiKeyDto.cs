/*
 * Describes a stored employee API key by its ids, owning org, and enabled and deleted flags,
 * without the secret.
 */
using System;

namespace GARMEVIO.Entities.Contracts
{
    public class EmployeeApiKeyDto
    {
        public Guid EmployeeApiKeyId { get; set; }

        public string OrgId { get; set; }

        public Guid EmployeeId { get; set; }

        public bool Enabled { get; set; }

        public bool Deleted { get; set; }
    }
}
