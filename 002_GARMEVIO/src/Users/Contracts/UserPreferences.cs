/*
 * Stores one user's preference flags within an org, with the time and user id of the last change.
 */
using System;

namespace GARMEVIO.Users.Contracts
{
    public class UserPreferences
    {
        public string OrgId { get; set; }
        public Guid UserId { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public Guid ModifiedById { get; set; }
        public bool AutoCheckExpressCheckInLines { get; set; }
        public bool HideRedirectMessage { get; set; }
    }
}
