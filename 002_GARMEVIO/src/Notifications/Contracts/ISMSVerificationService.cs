/*
 * Declares SMS phone verification for a principal: send a code to a phone, check an entered code,
 * and remove the verified phone. Every operation has a blocking form and a Task-returning form
 * with the same parameters.
 */
using System;
using System.Threading.Tasks;

namespace GARMEVIO.Notifications.Contracts
{
    public interface ISMSVerificationService
    {
        Guid SendVerificationCode(GARMEVIO.Users.Client.Principal principal, string phone);
        Task<Guid> SendVerificationCodeAsync(GARMEVIO.Users.Client.Principal principal, string phone);
        /// <summary>
        /// SendVerificationCode returns a Guid. VerifyCode takes a Guid attempt id together with
        /// the entered code and answers with an SMSVerifyCodeResult.
        /// </summary>
        SMSVerifyCodeResult VerifyCode(GARMEVIO.Users.Client.Principal principal, Guid SMSVerificationAttemptId, string verificationCode);
        Task<SMSVerifyCodeResult> VerifyCodeAsync(GARMEVIO.Users.Client.Principal principal, Guid SMSVerificationAttemptId, string verificationCode);
        void RemoveVerifiedSMSPhone(GARMEVIO.Users.Client.Principal principal);
        Task RemoveVerifiedSMSPhoneAsync(GARMEVIO.Users.Client.Principal principal);
    }
}
