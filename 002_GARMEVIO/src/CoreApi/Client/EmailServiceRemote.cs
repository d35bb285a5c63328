/*
 * Forwards email-related checks and updates to the remote EmailService through ApiClientBase. Each
 * method packs its arguments into a fresh contents object under literal keys. It then returns the
 * reply typed as bool, through SendRequest or the awaited SendRequestAsync, with no further
 * client-side logic.
 */
namespace GARMEVIO.CoreApi.Client
{
    using System;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;
    using GARMEVIO.Users.Contracts;

    public class EmailServiceRemote : ApiClientBase, IEmailService
    {
        public EmailServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "EmailService";
        }

        /// <summary>
        /// entityId is nullable and is passed to AppendContent as is, so a null id is sent rather
        /// than rejected. The bool reply is returned unchanged.
        /// </summary>
        public bool IsEmailAvailable(string email, Guid? entityId)
        {
            var contents = GetContents();
            AppendContent(contents, "email", email);
            AppendContent(contents, "entityId", entityId);
            var callName = "IsEmailAvailable";
            return SendRequest<bool>(callName, contents, true);
        }

        public async Task<bool> IsEmailAvailableAsync(string email, Guid? entityId)
        {
            var contents = GetContents();
            AppendContent(contents, "email", email);
            AppendContent(contents, "entityId", entityId);
            var callName = "IsEmailAvailable";
            return await SendRequestAsync<bool>(callName, contents, true);
        }

        /// <summary>
        /// Sends four entries: orgId, entityId, newEmail and then principal. The principal comes
        /// last and uses the key "principal", not the "p" used by the document clients. The new
        /// address is not checked here, so IsEmailAvailable is not called first.
        /// </summary>
        public bool UpdateUserEmail(string orgId, Guid entityId, string newEmail, Principal principal)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "entityId", entityId);
            AppendContent(contents, "newEmail", newEmail);
            AppendContent(contents, "principal", principal);
            var callName = "UpdateUserEmail";
            return SendRequest<bool>(callName, contents, true);
        }

        /// <summary>
        /// Async form of UpdateUserEmail; an exception from building or sending the request is
        /// stored in the returned Task and appears only when it is awaited.
        /// </summary>
        public async Task<bool> UpdateUserEmailAsync(string orgId, Guid entityId, string newEmail, Principal principal)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "entityId", entityId);
            AppendContent(contents, "newEmail", newEmail);
            AppendContent(contents, "principal", principal);
            var callName = "UpdateUserEmail";
            return await SendRequestAsync<bool>(callName, contents, true);
        }
    }
}
