/*
 * Defines the sign-in and session payloads and the user permission records. ApiCredentialsDto
 * carries login and device details, and the authentication and identity-provider results return a
 * SAML redirect URL and an API URL. Smaller bodies pin a location, swap a session to another
 * source id, or look a user up by token. UserPermissionsDto wraps the user with permissions,
 * licenses and flags. UserPermissionDto, UserLicensesDto and UserProfileDto use OrmLite attributes
 * to bind to enterprise tables and underscore-prefixed columns.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class ApiCredentialsDto
    {
        public string Email { get; set; }
        public string Password { get; set; }
        public string ResourceHash { get; set; }
        public string ResourceName { get; set; }
        public string ResourceDescription { get; set; }
        public string LicenseType { get; set; }
        /// <summary>
        /// A nullable double, so the offset may be omitted; its unit is not fixed by this class.
        /// </summary>
        public double? TimeOffset { get; set; }
        public string DeviceName { get; set; }
        public string DeviceId { get; set; }
        public string AppVersion { get; set; }
        public string OsVersion { get; set; }
        /// <summary>
        /// An integer source id; SessionSwapDto and UserLicensesDto use the same int form for
        /// source ids.
        /// </summary>
        public int SourceId { get; set; }
        public string AppBundleId { get; set; }
    }

    public class AuthenticationResultDto
    {
        public bool Authenticated { get; set; }
        public string SamlRedurectUrl { get; set; }
        public string ApiUrl { get; set; }

    }

    public class IdentityProviderInformationDto
    {
        public string SamlRedirectUrl { get; set; }
        public string ApiUrl { get; set; }
    }

    public class PinnedLocationDto
    {
        public string SessionToken { get; set; }
        public Guid? PinnedLocationId { get; set; }
    }

    public class SessionSwapDto
    {
        public string Email { get; set; }
        public int CurrentSourceId { get; set; }
        public string CurrentToken { get; set; }
        public int NewSourceId { get; set; }
    }

    public class UserInfoByTokenDto
    {
        public string Token { get; set; }
    }

    public class UserInfoDto
    {
        public string AppBundleId { get; set; }
        public string Token { get; set; }
        public Guid SessionId { get; set; }
    }

    /// <summary>
    /// Implements IHasApiUrl through its public ApiUrl property.
    /// </summary>
    public class UserPermissionsDto: IHasApiUrl
    {
        public Guid Id { get; set; }
        public string Token { get; set; }
        public string ApiUrl { get; set; }
        public string Message { get; set; }
        public UserPermissionUserDto User { get; set; }
        /// <summary>
        /// Licenses appear both here and on the nested User, as two independent lists.
        /// </summary>
        public List<UserLicensesDto> Licenses { get; set; }
    }

    public class UserPermissionUserDto
    {
        public Guid Id { get; set; }
        public string OrgId { get; set; }
        public List<UserPermissionDto> Permissions { get; set; }
        public List<UserLicensesDto> Licenses { get; set; }
        public Dictionary<string,string> Flags { get; set; }
    }

    /// <summary>
    /// OrmLite reads this type from vw_UserPermissions in the enterprise schema.
    /// </summary>
    [ServiceStack.DataAnnotations.Schema("enterprise")]
    [ServiceStack.DataAnnotations.Alias("vw_UserPermissions")]
    public class UserPermissionDto
    {
        public string OrgId { get; set; }
        public Guid Id { get; set; }
        public string Entity { get; set; }
        public int ModuleId { get; set; }
        public string Module { get; set; }
        public Guid PermissionId { get; set; }
        public string Permission { get; set; }
        public Guid RoleId { get; set; }
        public string Role { get; set; }
        /// <summary>
        /// Each Can flag binds to an underscore-prefixed column; for example, CanView reads _view.
        /// </summary>
        [ServiceStack.DataAnnotations.Alias("_view")]
        public bool CanView { get; set; }
        [ServiceStack.DataAnnotations.Alias("_add")]
        public bool CanAdd { get; set; }
        [ServiceStack.DataAnnotations.Alias("_edit")]
        public bool CanEdit { get; set; }
        [ServiceStack.DataAnnotations.Alias("_delete")]
        public bool CanDelete { get; set; }
        [ServiceStack.DataAnnotations.Alias("_execute")]
        public bool CanExecute { get; set; }
    }

    public class UserLicensesDto
    {
        /// <summary>
        /// Aliases bind SourceId and Name to _sourceid and _name, while Status keeps its own name.
        /// </summary>
        [ServiceStack.DataAnnotations.Alias("_sourceid")]
        public int SourceId { get; set; }
        [ServiceStack.DataAnnotations.Alias("_name")]
        public string Name { get; set; }
        public string Status { get; set; }
    }

    public class UserPreferencesDto
    {
        public bool AutoCheckExpressCheckInLines { get; set; }
    }

    [ServiceStack.DataAnnotations.Schema("enterprise")]
    [ServiceStack.DataAnnotations.Alias("UserProfiles")]
    public class UserProfileDto
    {
        /// <summary>
        /// Id is the primary key and is stored in the twEntityId column.
        /// </summary>
        [ServiceStack.DataAnnotations.Alias("twEntityId"), ServiceStack.DataAnnotations.PrimaryKey]
        public Guid Id { get; set; }
        /// <summary>
        /// Stored as DateTimeOffset, so the device's UTC offset is kept with the time.
        /// </summary>
        public DateTimeOffset LocalDeviceTime { get; set; }
        public string DeviceName { get; set; }
        /// <summary>
        /// DeviceId is a nullable Guid here, while ApiCredentialsDto.DeviceId is a string.
        /// </summary>
        public Guid? DeviceId { get; set; }
    }
}
