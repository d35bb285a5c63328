/*
 * Declares user-credential operations keyed by email, orgId, username or Principal: user lookup,
 * creation, deactivation, email availability checks, and password setting and validation. Each
 * comes as a blocking method and an Async twin with identical parameters.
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
    public interface ICredentialsService
    {
        UserViewDto GetUserViewByEmail(string email, bool ignoreEntityDetails);
        Task<UserViewDto> GetUserViewByEmailAsync(string email, bool ignoreEntityDetails);
        /// <summary>
        /// CreateUser takes eleven arguments, six of them strings in a row (createdByDescription
        /// through answer), so swapping username, password and email compiles without error; named
        /// arguments at call sites guard against this. The creator is given as a Guid and a
        /// description string, apart from the trailing Principal.
        /// </summary>
        void CreateUser(string orgId, Entities.Contracts.EntityDto entity, Guid createdById,
                        string createdByDescription, string username, string password, string email,
                        string question, string answer, bool isMachineUser, Principal principal);
        Task CreateUserAsync(string orgId, Entities.Contracts.EntityDto entity, Guid createdById,
                        string createdByDescription, string username, string password, string email,
                        string question, string answer, bool isMachineUser, Principal principal);
        void DeactivateUser(string orgId, Guid entityId, string username, Principal principal);
        Task DeactivateUserAsync(string orgId, Guid entityId, string username, Principal principal);
        /// <summary>
        /// IsUserEmailAvailable and IsUserEmailAddressAvailable share one signature, and entityId
        /// is nullable, so either check can be made without naming an existing entity.
        /// </summary>
        bool IsUserEmailAvailable(string email, Guid? entityId);
        Task<bool> IsUserEmailAvailableAsync(string email, Guid? entityId);
        bool IsUserEmailAddressAvailable(string email, Guid? entityId);
        Task<bool> IsUserEmailAddressAvailableAsync(string email, Guid? entityId);
        bool SetPasswordByUsername(string orgId, string username, string password, Principal principal);
        Task<bool> SetPasswordByUsernameAsync(string orgId, string username, string password, Principal principal);
        /// <summary>
        /// ValidatePassword takes no username, while ValidateAndSetPassword adds one and returns
        /// the same PasswordValidationDto. SetPasswordByUsername, above, returns only a bool.
        /// </summary>
        PasswordValidationDto ValidatePassword(Principal principal, string password);
        Task<PasswordValidationDto> ValidatePasswordAsync(Principal principal, string password);
        PasswordValidationDto ValidateAndSetPassword(Principal p, string username, string password);
        Task<PasswordValidationDto> ValidateAndSetPasswordAsync(Principal p, string username, string password);
    }

}
