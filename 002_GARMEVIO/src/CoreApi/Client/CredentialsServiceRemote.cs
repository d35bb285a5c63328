/*
 * Exposes the credentials operations of ICredentialsService as calls through the shared
 * ApiClientBase plumbing, so callers can use the interface without knowing the work happens
 * remotely. Every method follows one pattern: GetContents creates a fresh content holder,
 * AppendContent adds each argument under a string key, and SendRequest or SendRequestAsync sends
 * it under a remote method name. The generic forms of those calls return a typed result. The class
 * itself sets only ServiceName, in the constructor, and each call builds its own content. Each
 * operation exists as a synchronous and an asynchronous twin that must send the same keys and
 * method name.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class CredentialsServiceRemote : ApiClientBase, ICredentialsService
    {
        /// <summary>
        /// The url and token go straight to the base constructor, and ServiceName is assigned once
        /// here, after the base constructor has run.
        /// </summary>
        public CredentialsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "CredentialsService";
        }

        #region ICredentialsService Members

        /// <summary>
        /// The bool is sent as a plain value like the email, and whatever it changes happens on the
        /// far side, not here. The key strings "email" and "ignoreEntityDetails" carry the
        /// arguments, so renaming a C# parameter is harmless, but editing a key string changes the
        /// request.
        /// </summary>
        public UserViewDto GetUserViewByEmail(string email, bool ignoreEntityDetails)
        {
            var content = GetContents();
            AppendContent(content, "email", email);
            AppendContent(content, "ignoreEntityDetails", ignoreEntityDetails);
            var methodName = "GetUserViewByEmail";
            return SendRequest<UserViewDto>(methodName, content);
        }

        /// <summary>
        /// Uses the same keys and method name as GetUserViewByEmail but awaits instead of blocking,
        /// so keep the two in step when either changes.
        /// </summary>
        public async Task<UserViewDto> GetUserViewByEmailAsync(string email, bool ignoreEntityDetails)
        {
            var content = GetContents();
            AppendContent(content, "email", email);
            AppendContent(content, "ignoreEntityDetails", ignoreEntityDetails);
            var methodName = "GetUserViewByEmail";
            return await SendRequestAsync<UserViewDto>(methodName, content);
        }
        
        /// <summary>
        /// The eleven arguments go out under keys identical to their parameter names, including the
        /// whole EntityDto and Principal objects. The remote method name is "CreateExtendedUser",
        /// not the C# name, so that string alone selects the remote operation. Nothing is returned,
        /// so any failure can only surface through SendRequest itself.
        /// </summary>
        public void CreateUser(string orgId, GARMEVIO.Entities.Contracts.EntityDto entity, Guid createdById, string createdByDescription, string username, string password, string email, string question, string answer, bool isMachineUser, Principal principal)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "entity", entity);
            AppendContent(content, "createdById", createdById);
            AppendContent(content, "createdByDescription", createdByDescription);
            AppendContent(content, "username", username);
            AppendContent(content, "password", password);
            AppendContent(content, "email", email);
            AppendContent(content, "question", question);
            AppendContent(content, "answer", answer);
            AppendContent(content, "isMachineUser", isMachineUser);
            AppendContent(content, "principal", principal);
            var methodName = "CreateExtendedUser";
            SendRequest(methodName, content);
        }

        /// <summary>
        /// This async twin of CreateUser also targets "CreateExtendedUser", and its eleven keys
        /// must stay identical to those of the synchronous version.
        /// </summary>
        public async Task CreateUserAsync(string orgId, GARMEVIO.Entities.Contracts.EntityDto entity, Guid createdById, string createdByDescription, string username, string password, string email, string question, string answer, bool isMachineUser, Principal principal)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "entity", entity);
            AppendContent(content, "createdById", createdById);
            AppendContent(content, "createdByDescription", createdByDescription);
            AppendContent(content, "username", username);
            AppendContent(content, "password", password);
            AppendContent(content, "email", email);
            AppendContent(content, "question", question);
            AppendContent(content, "answer", answer);
            AppendContent(content, "isMachineUser", isMachineUser);
            AppendContent(content, "principal", principal);
            var methodName = "CreateExtendedUser";
            await SendRequestAsync(methodName, content);
        }
        
        /// <summary>
        /// Sends the org id, entity id, username and principal under "DeactivateUser" and returns
        /// nothing to the caller.
        /// </summary>
        public void DeactivateUser(string orgId, Guid entityId, string username, Principal principal)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "entityId", entityId);
            AppendContent(content, "username", username);
            AppendContent(content, "principal", principal);
            var methodName = "DeactivateUser";
            SendRequest(methodName, content);
        }

        public async Task DeactivateUserAsync(string orgId, Guid entityId, string username, Principal principal)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "entityId", entityId);
            AppendContent(content, "username", username);
            AppendContent(content, "principal", principal);
            var methodName = "DeactivateUser";
            await SendRequestAsync(methodName, content);
        }

        /// <summary>
        /// entityId is appended even when it is null, and how a null is encoded is left to
        /// AppendContent. IsUserEmailAddressAvailable takes the same two arguments but names a
        /// different remote method, so the two are separate remote calls.
        /// </summary>
        public bool IsUserEmailAvailable(string email, Guid? entityId)
        {
            var content = GetContents();
            AppendContent(content, "email", email);
            AppendContent(content, "entityId", entityId);
            var methodName = "IsUserEmailAvailable";
            return SendRequest<bool>(methodName, content);
        }

        public async Task<bool> IsUserEmailAvailableAsync(string email, Guid? entityId)
        {
            var content = GetContents();
            AppendContent(content, "email", email);
            AppendContent(content, "entityId", entityId);
            var methodName = "IsUserEmailAvailable";
            return await SendRequestAsync<bool>(methodName, content);
        }

        /// <summary>
        /// Sends the same two keys as IsUserEmailAvailable. Only the method name string differs,
        /// and that string is what picks the other remote operation.
        /// </summary>
        public bool IsUserEmailAddressAvailable(string email, Guid? entityId)
        {
            var content = GetContents();
            AppendContent(content, "email", email);
            AppendContent(content, "entityId", entityId);
            var methodName = "IsUserEmailAddressAvailable";
            return SendRequest<bool>(methodName, content);
        }

        public async Task<bool> IsUserEmailAddressAvailableAsync(string email, Guid? entityId)
        {
            var content = GetContents();
            AppendContent(content, "email", email);
            AppendContent(content, "entityId", entityId);
            var methodName = "IsUserEmailAddressAvailable";
            return await SendRequestAsync<bool>(methodName, content);
        }

        

        /// <summary>
        /// Returns the bool from the remote call directly. This class does no checking of the
        /// username or password before sending them.
        /// </summary>
        public bool SetPasswordByUsername(string orgId, string username, string password, Principal principal)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "username", username);
            AppendContent(content, "password", password);
            AppendContent(content, "principal", principal);
            var methodName = "SetPasswordByUsername";
            return SendRequest<bool>(methodName, content);
        }

        public async Task<bool> SetPasswordByUsernameAsync(string orgId, string username, string password, Principal principal)
        {
            var content = GetContents();
            AppendContent(content, "orgId", orgId);
            AppendContent(content, "username", username);
            AppendContent(content, "password", password);
            AppendContent(content, "principal", principal);
            var methodName = "SetPasswordByUsername";
            return await SendRequestAsync <bool>(methodName, content);
        }

        /// <summary>
        /// The result arrives as a PasswordValidationDto through SendRequest&lt;T&gt;. This method
        /// only forwards the principal and password and does no validation itself.
        /// </summary>
        public PasswordValidationDto ValidatePassword(Principal principal, string password)
        {
            var content = GetContents();
            AppendContent(content, "principal", principal);
            AppendContent(content, "password", password);
            var methodName = "ValidatePassword";
            return SendRequest<PasswordValidationDto>(methodName, content);
        }

        public async Task<PasswordValidationDto> ValidatePasswordAsync(Principal principal, string password)
        {
            var content = GetContents();
            AppendContent(content, "principal", principal);
            AppendContent(content, "password", password);
            var methodName = "ValidatePassword";
            return await SendRequestAsync<PasswordValidationDto>(methodName, content);
        }

        /// <summary>
        /// The principal goes under the key "p" here, unlike "principal" in ValidatePassword and
        /// SetPasswordByUsername, because each key mirrors its own parameter name. Changing it to
        /// match the others would change the request that is sent.
        /// </summary>
        public PasswordValidationDto ValidateAndSetPassword(Principal p, string username, string password)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "username", username);
            AppendContent(content, "password", password);
            var methodName = "ValidateAndSetPassword";
            return SendRequest<PasswordValidationDto>(methodName, content);
        }

        /// <summary>
        /// This async twin also sends the principal under "p", together with the username and
        /// password keys.
        /// </summary>
        public async Task<PasswordValidationDto> ValidateAndSetPasswordAsync(Principal p, string username, string password)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "username", username);
            AppendContent(content, "password", password);
            var methodName = "ValidateAndSetPassword";
            return await SendRequestAsync<PasswordValidationDto>(methodName, content);
        }

        #endregion  
    }
}
