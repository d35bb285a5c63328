/*
 * Declares an email availability check and an email update for an entity in an org, each in
 * blocking and Task forms. The check's entityId is nullable, and the update returns a bool.
 */
#region Using Statements

using GARMEVIO.Users.Client;
#region System
using System;
using System.Threading.Tasks;
#endregion
#endregion //Using Statements


namespace GARMEVIO.Users.Contracts
{
    public interface IEmailService
    {
        bool IsEmailAvailable(string email, Guid? entityId);
        Task<bool> IsEmailAvailableAsync(string email, Guid? entityId);
        bool UpdateUserEmail(string orgId, Guid entityId, string newEmail, Principal principal);
        Task<bool> UpdateUserEmailAsync(string orgId, Guid entityId, string newEmail, Principal principal);
    }
}
