/*
 * Declares two listings: UserAccountEmployee records for a userAccountId string, with no
 * Principal, and AdminUserViewDto records for a Principal, each in blocking and Task forms.
 */
#region Using Statements
using GARMEVIO.Users.Client;
#region System
using System.Collections.Generic;
using System.Threading.Tasks;
#endregion
#endregion //Using Statements


namespace GARMEVIO.Users.Contracts
{
    public interface IUserService
    {
        List<UserAccountEmployee> GetUserAccountEmployees(string userAccountId);
        Task<List<UserAccountEmployee>> GetUserAccountEmployeesAsync(string userAccountId);
        List<AdminUserViewDto> GetAdminUserViews(Principal p);
        Task<List<AdminUserViewDto>> GetAdminUserViewsAsync(Principal p);
    }
}
