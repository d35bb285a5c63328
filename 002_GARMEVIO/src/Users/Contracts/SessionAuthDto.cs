/*
 * Returns the outcome of a session sign-in: a message, the granted session, field-level errors,
 * license-exceeded and found flags, a secure-cookie switch and a one-time token.
 */
using System.Collections.Generic;

namespace GARMEVIO.Users.Contracts
{
    public class SessionAuthDto
    {
        public string Message { get; set; }
        public SessionDto Session { get; set; }
        public List<SessionErrorDto> Errors { get; set; }
        public bool LicenseExceeded { get; set; }
        public bool Found { get; set; }
        public bool DisableSecureCookie { get; set; }
        public string OneTimeToken { get; set; }
    }
}
