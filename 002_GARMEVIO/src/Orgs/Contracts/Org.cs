/*
 * Describes an org by id and name, with its creation time, a production flag, and lockout state
 * made of a flag, the last message and an optional last date.
 */
using System;

namespace GARMEVIO.Orgs.Contracts
{
    public class Org
    {
        public string OrgId { get; set; }
        public string Name { get; set; }
        public DateTime CreatedOn { get; set; }
        public bool IsProduction { get; set; }

        public bool IsLockedOut { get; set; }

        public string LastLockoutMessage { get; set; }

        public DateTime? LastLockoutDate { get; set; }
    }
}
