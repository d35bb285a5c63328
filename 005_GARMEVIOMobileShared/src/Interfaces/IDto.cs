/*
 * Shared DTO members: Guid identity, org and number, created and modified audit fields, and
 * Deleted and Inactive flags.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Interfaces
{
    // All entities have the same base properties
    public interface IDto
    {
        Guid Id { get; set; }
        string OrgId { get; set; }
        string Number { get; set; }
        /// <summary>
        /// Each audit user appears twice, as a Guid and as a string.
        /// </summary>
        Guid CreatedById { get; set; }
        string CreatedBy { get; set; }
        DateTime CreatedOn { get; set; }
        Guid ModifiedById { get; set; }
        string ModifiedBy { get; set; }
        DateTime ModifiedOn { get; set; }

        bool Deleted { get; set; }

        bool Inactive { get; set; }
    }
}
