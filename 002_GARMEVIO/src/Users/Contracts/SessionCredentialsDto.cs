/*
 * Bundles what a client sends to open a session: email, password and access key, a resource and
 * license type, and the client's time offset. It also carries device and source ids, app and OS
 * version and bitness details, and token fields.
 */
using System;

namespace GARMEVIO.Users.Contracts
{
    public class SessionCredentialsDto
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public Guid AccessKey { get; set; }

        public string ResourceHash { get; set; }
        public string ResourceName { get; set; }
        public string ResourceDescription { get; set; }
        public string LicenseType { get; set; }
        public double? TimeOffset { get; set; }

        public string DeviceName { get; set; }
        /// <summary>
        /// DeviceId is Guid? here but a string on SessionDto, so it must be converted when moving
        /// between them.
        /// </summary>
        public Guid? DeviceId { get; set; }
        public int? SourceId { get; set; }

        public string AppVersion { get; set; }
        public string OsVersion { get; set; }
        public string FrameworkVersion { get; set; }
        public string OsBitness { get; set; }
        public string AppBitness { get; set; }

        public string Token { get; set; }
        public string AppBundleId { get; set; }
        public string OneTimeToken { get; set; }
    }
}
