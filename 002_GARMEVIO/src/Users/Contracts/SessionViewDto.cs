/*
 * Lists a session for display with its user's email and description, and the client machine,
 * version and bitness details. It also shows grant and last-verified times and impersonation and
 * temporary flags.
 */
using System;

namespace GARMEVIO.Users.Contracts
{
    public class SessionViewDto
    {
        public Guid SessionId { get; set; }
        public string OrgId { get; set; }
        public Guid UserId { get; set; }
        public string UserEmail { get; set; }
        public string UserDescription { get; set; }
        public string AppVersion { get; set; }
        public string OsVersion { get; set; }
        public string MachineName { get; set; }
        public DateTime GrantedOn { get; set; }
        public DateTime LastVerified { get; set; }
        /// <summary>
        /// Source? is nullable, so a session with no source set reads as null.
        /// </summary>
        public Source? Source { get; set; }
        public bool IsImpersonation { get; set; }
        public bool IsTemporary { get; set; }
        public string FrameworkVersion { get; set; }
        public string OsBitness { get; set; }
        public string AppBitness { get; set; }
    }
}
