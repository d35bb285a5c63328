/*
 * Records one token by Guid, with its payload text, a deleted flag, and when it was granted and
 * last verified.
 */
using System;

namespace GARMEVIO.Login.Contracts
{
    public class PlatformTokenDto
    {
        public Guid PlatformTokenId { get; set; }
        public string Payload { get; set; }
        public bool Deleted { get; set; }
        public DateTime GrantedOn { get; set; }
        public DateTime LastVerified { get; set; }
    }
}
