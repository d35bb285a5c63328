/*
 * Lists the channels a notification message can be delivered through.
 */
namespace GARMEVIO.Notifications.Contracts
{
    public enum NotificationMessageDeliveryType
    {
        Undefined = 0,
        Email = 1,
        Sms = 2,
        /// <summary>
        /// There is no [Flags] attribute, so treat each member as a single value: Email | Desktop
        /// (1 | 4) gives 5, which is Error.
        /// </summary>
        Desktop = 4,
        Error = 5
    }
}
