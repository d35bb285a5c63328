/*
 * Describes the current user: org, email, names and user name, along with their entity, user,
 * assigned-to, session and pinned-location Guids, and whether the session is an impersonation.
 */
using System;

namespace GARMEVIO.Users.Contracts
{
    public class SelfDto
    {
        public string OrgId { get; set; }
        public string Email { get; set; }
        public Guid EntityId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }

        public string UserName { get; set; }

        public Guid UserId { get; set; }
        public Guid AssignedToId { get; set; }
        public bool IsImpersonation { get; set; }
        public Guid SessionId { get; set; }
        public Guid PinnedLocationId { get; set; }
    }
}
