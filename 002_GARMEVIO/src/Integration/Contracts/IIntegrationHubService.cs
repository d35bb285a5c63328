/*
 * Declares adding an integration for a Principal, identified only by a string, in blocking and
 * Async forms.
 */
namespace GARMEVIO.Integration.Contracts
{
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IIntegrationHubService
    {
        void AddIntegration(GARMEVIO.Users.Client.Principal p, string integration);

        Task AddIntegrationAsync(GARMEVIO.Users.Client.Principal p, string integration);
    }
}
