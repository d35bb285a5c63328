/*
 * Represents one session: its id and token, the owning user and org, and the client resource,
 * license, version and device details. It also records grant and last-verified times, polling and
 * lifetime settings, and deletion, impersonation and temporary flags.
 */
using System;

namespace GARMEVIO.Users.Contracts
{
	public class SessionDto
	{
		public Guid SessionId { get; set; }
		public string Token { get; set; }
		public Guid UserId { get; set; }
		public string OrgId { get; set; }
		public bool Deleted { get; set; }
		public Guid AccessKey { get; set; }
		public string DeviceId { get; set; }
		public int? SourceId { get; set; }
		public string ResourceHash { get; set; }
		public string ResourceName { get; set; }
		public string ResourceDescription { get; set; }
        public string LicenseType { get; set; }
		public double? TimeOffset { get; set; }
		public string AppVersion { get; set; }
        public string OsVersion { get; set; }
        public string FrameworkVersion { get; set; }
        public string OsBitness { get; set; }
        public string AppBitness { get; set; }
		/// <summary>
		/// GrantedOn and LastVerified are plain DateTime with no offset, unlike the DateTimeOffset
		/// stamps on other contracts.
		/// </summary>
		public DateTime GrantedOn { get; set; }
		public DateTime LastVerified { get; set; }
		public int PollInterval { get; set; }
		/// <summary>
		/// Lifetime in whole seconds by its name, e.g. 3600 for one hour.
		/// </summary>
		public int TTLSeconds { get; set; }
        public Guid? DeletedById { get; set; }
        public bool IsImpersonation { get; set; }
        public bool IsSsoImpersonation { get; set; }
        public bool IsTemporary { get; set; }
        public Guid? PinnedLocationId { get; set; }
	}
}
