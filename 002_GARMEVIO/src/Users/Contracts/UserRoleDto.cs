/*
 * Records that one user holds one role, under its own record id.
 */
using System;

namespace GARMEVIO.Users.Contracts
{
    public class UserRoleDto
    {
        public Guid RecordId { get; set; }
        public Guid UserId { get; set; }
        public Guid RoleId { get; set; }
    }
}
