/*
 * Forwards SMS phone-verification calls to the remote SMSVerificationService through
 * ApiClientBase. Every method, sync or async, gets a fresh dictionary from GetContents, adds each
 * argument under a fixed string key with AppendContent, and passes it with a remote method name to
 * SendRequest or SendRequestAsync. All six methods pass true as the third argument.
 * SendVerificationCode returns a Guid, and VerifyCode sends a Guid back under the
 * SMSVerificationAttemptId key along with the code.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Users.Client;
using GARMEVIO.Notifications.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class SMSVerificationServiceRemote : ApiClientBase, ISMSVerificationService
    {
        public SMSVerificationServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // ServiceName is the only thing this constructor adds to the base setup. No method
            // here sets it again, so every request from this instance uses the same value.
            this.ServiceName = "SMSVerificationService";
        }


        	/// <summary>
        	/// The sync and async versions build the same entries under the same keys and use the
        	/// same method name. A change to one must be copied to the other, or the two paths will
        	/// send different requests.
        	/// </summary>
        	public System.Guid SendVerificationCode(GARMEVIO.Users.Client.Principal principal, string phone)
			{
	            Dictionary<string, string> contents = GetContents();
            
				// The keys are literal strings. Renaming the C# parameter leaves the request
				// unchanged, but editing a key string changes what is sent.
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				AppendContent<string>(contents, "phone", phone);
				string method = "SendVerificationCode";
				return SendRequest<System.Guid>(method, contents, true);
			}
                public async System.Threading.Tasks.Task<System.Guid> SendVerificationCodeAsync(GARMEVIO.Users.Client.Principal principal, string phone)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				AppendContent<string>(contents, "phone", phone);
				string method = "SendVerificationCode";
				return await SendRequestAsync<System.Guid>(method, contents, true);
			}
        
        
        	/// <summary>
        	/// Three entries are sent: the principal, the attempt Guid under the key
        	/// SMSVerificationAttemptId, and the code as a plain string. The reply is read back
        	/// typed as SMSVerifyCodeResult.
        	/// </summary>
        	public SMSVerifyCodeResult VerifyCode(GARMEVIO.Users.Client.Principal principal, System.Guid SMSVerificationAttemptId, string verificationCode)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				AppendContent<System.Guid>(contents, "SMSVerificationAttemptId", SMSVerificationAttemptId);
				AppendContent<string>(contents, "verificationCode", verificationCode);
				string method = "VerifyCode";
				return SendRequest<SMSVerifyCodeResult>(method, contents, true);
			}
                public async System.Threading.Tasks.Task<SMSVerifyCodeResult> VerifyCodeAsync(GARMEVIO.Users.Client.Principal principal, System.Guid SMSVerificationAttemptId, string verificationCode)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				AppendContent<System.Guid>(contents, "SMSVerificationAttemptId", SMSVerificationAttemptId);
				AppendContent<string>(contents, "verificationCode", verificationCode);
				string method = "VerifyCode";
				return await SendRequestAsync<SMSVerifyCodeResult>(method, contents, true);
			}
        
        
        	/// <summary>
        	/// Only the principal is sent. The non-generic SendRequest overload is used because no
        	/// result is read back.
        	/// </summary>
        	public void RemoveVerifiedSMSPhone(GARMEVIO.Users.Client.Principal principal)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				string method = "RemoveVerifiedSMSPhone";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task RemoveVerifiedSMSPhoneAsync(GARMEVIO.Users.Client.Principal principal)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				string method = "RemoveVerifiedSMSPhone";
				await SendRequestAsync(method, contents, true);
			}
        	}
}
