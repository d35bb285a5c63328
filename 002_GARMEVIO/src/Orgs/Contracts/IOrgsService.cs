/*
 * Finds the organisation that belongs to a principal, in blocking and Task-returning forms.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Orgs.Contracts
{
    public interface IOrgsService
    {
        /// <summary>
        /// Despite ById in the name, the principal is the only input.
        /// </summary>
        Org FindOrgById(Principal p);
        Task<Org> FindOrgByIdAsync(Principal p);
    }
}
