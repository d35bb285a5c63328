/*
 * Declares role and permission management: reading roles, user roles, role and platform
 * permissions and their cross-references; adding users to roles and removing them; bulk updates
 * and saves; admin checks; and reassigning users between roles. Every operation has an Async twin.
 * Scoping varies: some calls take a Principal, some an orgId with a Guid, some only a Guid or a
 * DataSet, and one pair takes nothing.
 */
#region Using Statements

using GARMEVIO.Users.Client;

#region System
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Shared.Dto;
#endregion

#endregion //Using Statements

namespace GARMEVIO.Users.Contracts
{
    public interface IUserPermissionsService
    {
        List<RoleDto> GetRoles(string orgId);
        Task<List<RoleDto>> GetRolesAsync(string orgId);
        List<UserRoleDto> GetUserRoles(string orgId, Guid userId);
        Task<List<UserRoleDto>> GetUserRolesAsync(string orgId, Guid userId);
        List<UserPermissionDto> GetUserPermissions(string orgId, Guid userId);
        Task<List<UserPermissionDto>> GetUserPermissionsAsync(string orgId, Guid userId);
        List<RolePermissionDto> GetRolePermissions(Principal p);
        Task<List<RolePermissionDto>> GetRolePermissionsAsync(Principal p);
        /// <summary>
        /// The only pair in this interface that takes no arguments at all.
        /// </summary>
        List<PlatformRolePermissionDto> GetPlatformRolePermissions();
        Task<List<PlatformRolePermissionDto>> GetPlatformRolePermissionsAsync();
        List<UserPermissionDto> GetUserEntitledPermissions(Principal p);
        Task<List<UserPermissionDto>> GetUserEntitledPermissionsAsync(Principal p);
        /// <summary>
        /// Entitled permissions come in two shapes, a UserPermissionDto list and a string array.
        /// The platform variant exists only as a string array.
        /// </summary>
        string[] GetUserEntitledPermissionsList(Principal p);
        Task<string[]> GetUserEntitledPermissionsListAsync(Principal p);
        string[] GetPlatformUserEntitledPermissionsList(Principal p);
        Task<string[]> GetPlatformUserEntitledPermissionsListAsync(Principal p);
        /// <summary>
        /// moduleId is a nullable byte, so the signature accepts null or a value from 0 to 255.
        /// </summary>
        List<RolePermissionXRefDto> GetRolePermissionXrefs(Guid roleId, byte? moduleId);
        Task<List<RolePermissionXRefDto>> GetRolePermissionXrefsAsync(Guid roleId, byte? moduleId);
        List<RolePermissionXRefDto> GetPlatformRolePermissionsXref(Principal p, Guid roleId);
        Task<List<RolePermissionXRefDto>> GetPlatformRolePermissionsXrefAsync(Principal p, Guid roleId);
        bool AddUserToRole(Principal p, Guid entityId, Guid roleId);
        Task<bool> AddUserToRoleAsync(Principal p, Guid entityId, Guid roleId);
        bool RemoveUserFromRole(Principal p, Guid entityId, Guid roleId);
        Task<bool> RemoveUserFromRoleAsync(Principal p, Guid entityId, Guid roleId);
        /// <summary>
        /// UpdateRoles, UpdateRolePermissions and UpdateUserRoles take an untyped System.Data
        /// DataSet and no Principal, so the compiler does not check the table layout. SaveRoles,
        /// SaveAllRolePermissions and SaveAllUserRoles below take typed lists plus a Principal
        /// instead.
        /// </summary>
        void UpdateRoles(DataSet ds);
        Task UpdateRolesAsync(DataSet ds);
        void UpdateRolePermissions(DataSet ds);
        Task UpdateRolePermissionsAsync(DataSet ds);
        void UpdateUserRoles(DataSet ds);
        Task UpdateUserRolesAsync(DataSet ds);
        /// <summary>
        /// IsAdmin takes only an entity Guid, with no orgId or Principal.
        /// </summary>
        bool IsAdmin(Guid entityId);
        Task<bool> IsAdminAsync(Guid entityId);
        IEnumerable<string> GetUserDescriptionsInRole(string orgId, Guid roleId);
        Task<IEnumerable<string>> GetUserDescriptionsInRoleAsync(string orgId, Guid roleId);
        void SaveRoles(Principal p, List<RoleDto> roles);
        Task SaveRolesAsync(Principal p, List<RoleDto> roles);
        void DeleteRole(Principal p, RoleDto role);
        Task DeleteRoleAsync(Principal p, RoleDto role);
        void SaveAllRolePermissions(Principal p, List<RolePermissionXRefDto> rolePermissions);
        Task SaveAllRolePermissionsAsync(Principal p, List<RolePermissionXRefDto> rolePermissions);
        void SaveAllUserRoles(Principal p, List<UserRoleDto> userRoles);
        Task SaveAllUserRolesAsync(Principal p, List<UserRoleDto> userRoles);
        List<UsersAssignedToRoleDto> GetAllUsersAssignedToRole(Principal p, Guid roleId);
        Task<List<UsersAssignedToRoleDto>> GetAllUsersAssignedToRoleAsync(Principal p, Guid roleId);
        /// <summary>
        /// Takes a list of entity ids, a single oldRoleId and a list of newRoleIds. The Principal
        /// parameter is spelled P here.
        /// </summary>
        void ReassignUsers(Principal P, List<Guid> entityIds, Guid oldRoleId, List<Guid> newRoleIds);
        Task ReassignUsersAsync(Principal P, List<Guid> entityIds, Guid oldRoleId, List<Guid> newRoleIds);
    }
}
