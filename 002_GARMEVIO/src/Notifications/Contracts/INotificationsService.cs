/*
 * Reads and saves NotificationPreferences, with a Task-returning twin for each method. The read
 * takes a nullable location id, so preferences can be requested without giving a location.
 */
using System.Threading.Tasks;

namespace GARMEVIO.Notifications.Contracts
{
    public interface INotificationsService
    {
        NotificationPreferences GetNotificationPreferences(GARMEVIO.Users.Client.Principal p, System.Guid? locationId);

        Task<NotificationPreferences> GetNotificationPreferencesAsync(GARMEVIO.Users.Client.Principal p, System.Guid? locationId);

        void SaveNotificationPreferences(GARMEVIO.Users.Client.Principal p, NotificationPreferences preferences);

        Task SaveNotificationPreferencesAsync(GARMEVIO.Users.Client.Principal p, NotificationPreferences preferences);
    }
}
