/*
 * Client-side proxy for roles and permissions. Every method packs its arguments into a GetContents
 * collection under literal keys, names an action matching the method, and passes both to
 * SendRequest or SendRequestAsync inherited from ApiClientBase. Reads are returned as lists,
 * string arrays or booleans in the declared type. Writes send either DTO lists through
 * AppendContent or whole DataSets through AppendDataSet. Each operation has a blocking and an
 * awaitable twin sending the same action and keys, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

using GARMEVIO.Users.Contracts;
using GARMEVIO.Mobile.Shared.Dto;


namespace GARMEVIO.CoreApi.Client
{
	public class UserPermissionsServiceRemote : ApiClientBase, IUserPermissionsService
	{
		public UserPermissionsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
			: base(apiUrl, authToken)
		{
			// Every action in this class is sent under this name. It is assigned once here and not
			// changed by any method of the class.
			ServiceName = "UserPermissionsService";
		}

		/// <summary>
		/// Takes only an organisation id and no Principal, like the other orgId-based lookups that
		/// follow.
		/// </summary>
		public List<RoleDto> GetRoles(string orgId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "orgId", orgId);

			var action = "GetRoles";

			return SendRequest<List<RoleDto>>(action, parms, true);
		}

		public async Task<List<RoleDto>> GetRolesAsync(string orgId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "orgId", orgId);

			var action = "GetRoles";

			return await SendRequestAsync<List<RoleDto>>(action, parms, true);
		}

		/// <summary>
		/// GetUserRoles and GetUserPermissions send an identical pair of keys and differ only in
		/// action name and result type. Swapping the action string would silently change what comes
		/// back.
		/// </summary>
		public List<UserRoleDto> GetUserRoles(string orgId, Guid userId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "orgId", orgId);
			AppendContent(parms, "userId", userId);

			var action = "GetUserRoles";

			return SendRequest<List<UserRoleDto>>(action, parms, true);
		}

		public async Task<List<UserRoleDto>> GetUserRolesAsync(string orgId, Guid userId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "orgId", orgId);
			AppendContent(parms, "userId", userId);

			var action = "GetUserRoles";

			return await SendRequestAsync<List<UserRoleDto>>(action, parms, true);
		}

		public List<UserPermissionDto> GetUserPermissions(string orgId, Guid userId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "orgId", orgId);
			AppendContent(parms, "userId", userId);

			var action = "GetUserPermissions";

			return SendRequest<List<UserPermissionDto>>(action, parms, true);
		}

		public async Task<List<UserPermissionDto>> GetUserPermissionsAsync(string orgId, Guid userId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "orgId", orgId);
			AppendContent(parms, "userId", userId);

			var action = "GetUserPermissions";

			return await SendRequestAsync<List<UserPermissionDto>>(action, parms, true);
		}

		/// <summary>
		/// Identifies the caller by Principal alone, under key "p", where GetRoles takes an orgId
		/// string instead.
		/// </summary>
		public List<RolePermissionDto> GetRolePermissions(Principal p)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);

			var action = "GetRolePermissions";

			return SendRequest<List<RolePermissionDto>>(action, parms, true);
		}

		public async Task<List<RolePermissionDto>> GetRolePermissionsAsync(Principal p)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);

			var action = "GetRolePermissions";

			return await SendRequestAsync<List<RolePermissionDto>>(action, parms, true);
		}

		public List<PlatformRolePermissionDto> GetPlatformRolePermissions()
		{
			// No arguments are appended, so the request carries only what GetContents itself
			// supplies.
			var parms = GetContents();
			

			var action = "GetPlatformRolePermissions";

			return SendRequest<List<PlatformRolePermissionDto>>(action, parms, true);
		}

		public async Task<List<PlatformRolePermissionDto>> GetPlatformRolePermissionsAsync()
		{
			var parms = GetContents();
			

			var action = "GetPlatformRolePermissions";

			return await SendRequestAsync<List<PlatformRolePermissionDto>>(action, parms, true);
		}

		/// <summary>
		/// Takes only a Principal and reads the reply as UserPermissionDto objects, the same result
		/// type GetUserPermissions gets from an orgId and user id.
		/// </summary>
		public List<UserPermissionDto> GetUserEntitledPermissions(Principal p)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);

			var action = "GetUserEntitledPermissions";

			return SendRequest<List<UserPermissionDto>>(action, parms, true);
		}

		public async Task<List<UserPermissionDto>> GetUserEntitledPermissionsAsync(Principal p)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);

			var action = "GetUserEntitledPermissions";

			return await SendRequestAsync<List<UserPermissionDto>>(action, parms, true);
		}

		public string[] GetUserEntitledPermissionsList(Principal p)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);

			// Same input as GetUserEntitledPermissions, but the reply is read as a plain string
			// array rather than as DTOs.
			var action = "GetUserEntitledPermissionsList";

			return SendRequest<string[]>(action, parms, true);
		}

		public async Task<string[]> GetUserEntitledPermissionsListAsync(Principal p)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);

			var action = "GetUserEntitledPermissionsList";

			return await SendRequestAsync<string[]>(action, parms, true);
		}

		public string[] GetPlatformUserEntitledPermissionsList(Principal p)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);

			// Differs from GetUserEntitledPermissionsList only in the action name sent. Inputs and
			// reply type are identical.
			var action = "GetPlatformUserEntitledPermissionsList";

			return SendRequest<string[]>(action, parms, true);
		}

		public async Task<string[]> GetPlatformUserEntitledPermissionsListAsync(Principal p)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);

			var action = "GetPlatformUserEntitledPermissionsList";

			return await SendRequestAsync<string[]>(action, parms, true);
		}

		public List<RolePermissionXRefDto> GetRolePermissionXrefs(Guid roleId, byte? moduleId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "roleId", roleId);
			// moduleId is nullable and is appended even when null, and no filtering by module
			// happens on this side.
			AppendContent(parms, "moduleId", moduleId);

			var action = "GetRolePermissionXrefs";

			return SendRequest<List<RolePermissionXRefDto>>(action, parms, true);
		}

		public async Task<List<RolePermissionXRefDto>> GetRolePermissionXrefsAsync(Guid roleId, byte? moduleId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "roleId", roleId);
			AppendContent(parms, "moduleId", moduleId);

			var action = "GetRolePermissionXrefs";

			return await SendRequestAsync<List<RolePermissionXRefDto>>(action, parms, true);
		}

		/// <summary>
		/// Takes a Principal plus a role id, unlike GetRolePermissionXrefs, which takes a role and
		/// an optional module; both read a List&lt;RolePermissionXRefDto&gt;.
		/// </summary>
		public List<RolePermissionXRefDto> GetPlatformRolePermissionsXref(Principal p, Guid roleId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "roleId", roleId);

			var action = "GetPlatformRolePermissionsXref";

			return SendRequest<List<RolePermissionXRefDto>>(action, parms, true);
		}

		public async Task<List<RolePermissionXRefDto>> GetPlatformRolePermissionsXrefAsync(Principal p, Guid roleId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "roleId", roleId);

			var action = "GetPlatformRolePermissionsXref";

			return await SendRequestAsync<List<RolePermissionXRefDto>>(action, parms, true);
		}

		public bool AddUserToRole(Principal p, Guid entityId, Guid roleId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "entityId", entityId);
			AppendContent(parms, "roleId", roleId);

			var action = "AddUserToRole";

			// The bool reply is returned unchanged. A false result is not turned into an exception
			// here, so callers must check it themselves.
			return SendRequest<bool>(action, parms, true);
		}

		public async Task<bool> AddUserToRoleAsync(Principal p, Guid entityId, Guid roleId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "entityId", entityId);
			AppendContent(parms, "roleId", roleId);

			var action = "AddUserToRole";

			return await SendRequestAsync<bool>(action, parms, true);
		}

		/// <summary>
		/// Mirrors AddUserToRole: the same three keys in the same order, with a different action
		/// name and the same unchecked bool result.
		/// </summary>
		public bool RemoveUserFromRole(Principal p, Guid entityId, Guid roleId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "entityId", entityId);
			AppendContent(parms, "roleId", roleId);

			var action = "RemoveUserFromRole";

			return SendRequest<bool>(action, parms, true);
		}

		public async Task<bool> RemoveUserFromRoleAsync(Principal p, Guid entityId, Guid roleId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "entityId", entityId);
			AppendContent(parms, "roleId", roleId);

			var action = "RemoveUserFromRole";

			return await SendRequestAsync<bool>(action, parms, true);
		}

		public void UpdateRoles(System.Data.DataSet ds)
		{
			var parms = GetContents();
			
			// UpdateRoles, UpdateRolePermissions and UpdateUserRoles each send only a DataSet
			// under key "ds", with no Principal, and only the action name tells them apart.
			AppendDataSet(parms, "ds", ds);

			var action = "UpdateRoles";

			// This uses the non-generic SendRequest, so nothing is read back from the reply.
			SendRequest(action, parms, true);
		}

		public async Task UpdateRolesAsync(System.Data.DataSet ds)
		{
			var parms = GetContents();
			
			AppendDataSet(parms, "ds", ds);

			var action = "UpdateRoles";

			await SendRequestAsync(action, parms, true);
		}

		public void UpdateRolePermissions(System.Data.DataSet ds)
		{
			var parms = GetContents();
			
			AppendDataSet(parms, "ds", ds);

			var action = "UpdateRolePermissions";

			SendRequest(action, parms, true);
		}

		public async Task UpdateRolePermissionsAsync(System.Data.DataSet ds)
		{
			var parms = GetContents();
			
			AppendDataSet(parms, "ds", ds);

			var action = "UpdateRolePermissions";

			await SendRequestAsync(action, parms, true);
		}

		public void UpdateUserRoles(System.Data.DataSet ds)
		{
			var parms = GetContents();
			
			// Same single "ds" key as the other two DataSet updates, so passing the wrong DataSet
			// to this method would still produce a well-formed request.
			AppendDataSet(parms, "ds", ds);

			var action = "UpdateUserRoles";

			SendRequest(action, parms, true);
		}

		public async Task UpdateUserRolesAsync(System.Data.DataSet ds)
		{
			var parms = GetContents();
			
			AppendDataSet(parms, "ds", ds);

			var action = "UpdateUserRoles";

			await SendRequestAsync(action, parms, true);
		}

		/// <summary>
		/// Identifies the user by entity id alone, with no Principal or orgId sent.
		/// </summary>
		public bool IsAdmin(Guid entityId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "entityId", entityId);

			var action = "IsAdmin";

			return SendRequest<bool>(action, parms, true);
		}

		public async Task<bool> IsAdminAsync(Guid entityId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "entityId", entityId);

			var action = "IsAdmin";

			return await SendRequestAsync<bool>(action, parms, true);
		}

		public IEnumerable<string> GetUserDescriptionsInRole(string orgId, Guid roleId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "orgId", orgId);
			AppendContent(parms, "roleId", roleId);

			var action = "GetUserDescriptionsInRole";

			// The reply is read as IEnumerable<string>, and the concrete type behind it comes from
			// SendRequest.
			return SendRequest<IEnumerable<string>>(action, parms, true);
		}

		public async Task<IEnumerable<string>> GetUserDescriptionsInRoleAsync(string orgId, Guid roleId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "orgId", orgId);
			AppendContent(parms, "roleId", roleId);

			var action = "GetUserDescriptionsInRole";

			return await SendRequestAsync<IEnumerable<string>>(action, parms, true);
		}

		/// <summary>
		/// Sends the whole roles list in one request under key "roles". An empty or null list is
		/// passed on unchecked.
		/// </summary>
		public void SaveRoles(Principal p, List<RoleDto> roles)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "roles", roles);

			var action = "SaveRoles";

			SendRequest(action, parms, true);
		}

		public async Task SaveRolesAsync(Principal p, List<RoleDto> roles)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "roles", roles);

			var action = "SaveRoles";

			await SendRequestAsync(action, parms, true);
		}

		/// <summary>
		/// The full RoleDto is sent, not just its id, under key "role".
		/// </summary>
		public void DeleteRole(Principal p, RoleDto role)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "role", role);

			var action = "DeleteRole";

			SendRequest(action, parms, true);
		}

		public async Task DeleteRoleAsync(Principal p, RoleDto role)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "role", role);

			var action = "DeleteRole";

			await SendRequestAsync(action, parms, true);
		}

		/// <summary>
		/// All cross-reference entries go in a single request, and SaveAllUserRoles follows the
		/// same shape for user-role pairs.
		/// </summary>
		public void SaveAllRolePermissions(Principal p, List<RolePermissionXRefDto> rolePermissions)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "rolePermissions", rolePermissions);

			var action = "SaveAllRolePermissions";

			SendRequest(action, parms, true);
		}

		public async Task SaveAllRolePermissionsAsync(Principal p, List<RolePermissionXRefDto> rolePermissions)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "rolePermissions", rolePermissions);

			var action = "SaveAllRolePermissions";

			await SendRequestAsync(action, parms, true);
		}

		public void SaveAllUserRoles(Principal p, List<UserRoleDto> userRoles)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "userRoles", userRoles);

			var action = "SaveAllUserRoles";

			SendRequest(action, parms, true);
		}

		public async Task SaveAllUserRolesAsync(Principal p, List<UserRoleDto> userRoles)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "userRoles", userRoles);

			var action = "SaveAllUserRoles";

			await SendRequestAsync(action, parms, true);
		}

		/// <summary>
		/// Returns UsersAssignedToRoleDto objects rather than the plain strings that
		/// GetUserDescriptionsInRole reads, and is keyed by Principal instead of orgId.
		/// </summary>
		public List<UsersAssignedToRoleDto> GetAllUsersAssignedToRole(Principal p, Guid roleId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "roleId", roleId);

			var action = "GetAllUsersAssignedToRole";

			return SendRequest<List<UsersAssignedToRoleDto>>(action, parms, true);
		}

		public async Task<List<UsersAssignedToRoleDto>> GetAllUsersAssignedToRoleAsync(Principal p, Guid roleId)
		{
			var parms = GetContents();
			
			AppendContent(parms, "p", p);
			AppendContent(parms, "roleId", roleId);

			var action = "GetAllUsersAssignedToRole";

			return await SendRequestAsync<List<UsersAssignedToRoleDto>>(action, parms, true);
		}

		/// <summary>
		/// entityIds and newRoleIds are sent as lists and oldRoleId as a single Guid, each under
		/// its own key.
		/// </summary>
		public void ReassignUsers(Principal P, List<Guid> entityIds, Guid oldRoleId, List<Guid> newRoleIds)
		{
			var parms = GetContents();
			
			// The principal goes under key "P" in upper case, unlike "p" in every other method
			// here. The literal is what is sent, so keep its case as written.
			AppendContent(parms, "P", P);
			AppendContent(parms, "entityIds", entityIds);
			AppendContent(parms, "oldRoleId", oldRoleId);
			AppendContent(parms, "newRoleIds", newRoleIds);

			var action = "ReassignUsers";

			SendRequest(action, parms, true);
		}

		public async Task ReassignUsersAsync(Principal P, List<Guid> entityIds, Guid oldRoleId, List<Guid> newRoleIds)
		{
			var parms = GetContents();
			
			// The awaitable twin repeats the upper-case "P" key, so both variants send the same
			// request.
			AppendContent(parms, "P", P);
			AppendContent(parms, "entityIds", entityIds);
			AppendContent(parms, "oldRoleId", oldRoleId);
			AppendContent(parms, "newRoleIds", newRoleIds);

			var action = "ReassignUsers";

			await SendRequestAsync(action, parms, true);
		}
	}
}
