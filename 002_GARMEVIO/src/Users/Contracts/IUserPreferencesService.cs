/*
 * Declares a read and a save of UserPreferences for a Principal, each with a Task-returning twin.
 * Save returns no result.
 */
#region Using Statements
using GARMEVIO.Users.Client;
#region System
using System.Threading.Tasks;
#endregion
#endregion //Using Statements


namespace GARMEVIO.Users.Contracts
{
    public interface IUserPreferencesService
    {
        UserPreferences Get(Principal principal);
        Task<UserPreferences> GetAsync(Principal principal);
        void Save(Principal principal, UserPreferences userPreferences);
        Task SaveAsync(Principal principal, UserPreferences userPreferences);
    }
}
