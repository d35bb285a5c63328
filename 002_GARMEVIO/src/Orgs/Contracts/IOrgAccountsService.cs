/*
 * Looks up an organisation's account record either by an integer account id or from the calling
 * principal, in blocking and Task-returning forms.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Orgs.Contracts
{
    public interface IOrgAccountsService
    {
        OrgAccountDto GetOrgAccountByAccountId(int accountId);
        Task<OrgAccountDto> GetOrgAccountByAccountIdAsync(int accountId);
        OrgAccountDto GetOrgAccount(Principal p);
        Task<OrgAccountDto> GetOrgAccountAsync(Principal p);
    }
}
