/*
 * Implements INotificationsService through the inherited GetContents, AppendContent and
 * SendRequest helpers. Each call's arguments are tagged with their parameter names and sent with
 * the method's name. Notification preferences can be read for an optional location and saved back.
 * Each operation has a synchronous form and an awaited form that send the same method-name string.
 */
using System;
using System.Threading.Tasks;

using Newtonsoft.Json;

using GARMEVIO.Notifications.Contracts;
using GARMEVIO.Users.Client;


namespace GARMEVIO.CoreApi.Client
{
    public class NotificationsServiceRemote: ApiClientBase, INotificationsService
    {
        // General structure of the remote clients:
        // 
        // Get the contents of the API call into a dictionary.
        // Append parameters to the content with parameter name as the key and the paramter as the value.
        // Send the request with the contents and return the result.

        public NotificationsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // This is assigned after the base constructor has run, and no method in this class
            // changes it afterwards.
            ServiceName = "NotificationsService";
        }

        #region INotificationsService

        //----------------------------------------------------------------------
        public NotificationPreferences GetNotificationPreferences(Principal p, Guid? locationId)
        {
            var methodName = nameof(GetNotificationPreferences);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            // locationId is a nullable Guid and is appended even when it has no value, so a
            // missing location is sent as null rather than left out.
            AppendContent(contents, nameof(locationId), locationId);

            // The reply is read back as the same NotificationPreferences type that
            // SaveNotificationPreferences sends.
            var result = SendRequest<NotificationPreferences>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public async Task<NotificationPreferences> GetNotificationPreferencesAsync(Principal p, Guid? locationId)
        {
            var methodName = nameof(GetNotificationPreferences);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(locationId), locationId);

            var result = await SendRequestAsync<NotificationPreferences>(methodName, contents);
            return result;
        }

        //----------------------------------------------------------------------
        public void SaveNotificationPreferences(Principal p, NotificationPreferences preferences)
        {
            var methodName = nameof(SaveNotificationPreferences);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            // The whole NotificationPreferences object is appended as one value under the key
            // "preferences".
            AppendContent(contents, nameof(preferences), preferences);

            SendRequest(methodName, contents);
        }

        //----------------------------------------------------------------------
        public async Task SaveNotificationPreferencesAsync(Principal p, NotificationPreferences preferences)
        {
            // This sends "SaveNotificationPreferences", the same string as the synchronous method,
            // and reads back no result.
            var methodName = nameof(SaveNotificationPreferences);
            var contents = GetContents();

            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(preferences), preferences);

            await SendRequestAsync(methodName, contents);
        }

        #endregion
    }
}
