/*
 * Lists the outcomes that SMS code verification reports to the caller.
 */
namespace GARMEVIO.Notifications.Contracts
{
    public enum SMSVerifyCodeResult
    {
        /// <summary>
        /// Successful is 0, so default(SMSVerifyCodeResult) and any unset field read as Successful.
        /// </summary>
        Successful = 0,
        Unsuccessful = 1,
        Expired = 2,
        MaxAttemptsExceeded = 3
    }
}
