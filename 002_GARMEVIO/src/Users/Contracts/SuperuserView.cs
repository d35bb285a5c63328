/*
 * Shows one superuser's id, email and creation time, with nullable deletion and last-verified
 * times and their permission flags.
 */
using System;

namespace GARMEVIO.Users.Contracts
{
    public class SuperuserView
    {
        public Guid SuperuserId { get; set; }
        public string Email { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public DateTimeOffset? DeletedOn { get; set; }
        public DateTimeOffset? LastVerifiedOn { get; set; }
        public SuperuserPermissions Permissions { get; set; }
    }
}
