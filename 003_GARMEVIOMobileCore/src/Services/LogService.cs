/*
 * Sends error, action and identity events to Segment analytics, tagging each with the platform and
 * the device id. Events go out under _userId, which stays "anonymous" until Identify replaces it
 * with the email and records the device id. Events logged before Identify therefore carry the
 * anonymous id and an empty device id.
 */
using System;
using Segment;
using Segment.Model;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;

namespace GARMEVIO.Mobile.Core.Services
{
    public class LogService : ILogService
    {
        private string _platform;
        private string _userId = "anonymous";
        private string _deviceId = "";

        public LogService(string apiKey, string platform)
        {
            _platform = platform;

            // Events are queued and sent in the background. Each request may take up to 10
            // seconds, and up to 10000 events can wait in the queue.
            var config = new Config();
            config.SetAsync(true);
            config.SetTimeout(TimeSpan.FromSeconds(10));
            config.SetMaxQueueSize(10000);

            // Initializes the shared Segment client that every other method here reaches through
            // Analytics.Client.
            Analytics.Initialize(apiKey, config);
        }

        public void LogError(Exception ex)
        {
            Analytics.Client.Track(
                _userId,
                "Exception",
                new Properties
                {
                    { "message", ex.ToString() },
                    { "platform", _platform }, 
                    { "deviceId", _deviceId }}
                );
        }

        public void LogAction(string page, LogActionType type, string message)
        {
            // When logging a true User action, send user as userid
            if (type == LogActionType.Open && message == null && page != null)
            {
                // Only an Open with a page and no message is recorded as a screen view. For
                // example, Open on "Home" with a null message becomes a Screen call for "Home",
                // while an Open with a message falls through to a Track event named "Open".
                Analytics.Client.Screen(
                _userId,
               page,
               new Properties
               {
                    { "platform", _platform },
                    { "deviceId", _deviceId }

               }
               );
                return;
            }

            Analytics.Client.Track(
                _userId,
               type.ToString(),
               new Properties
               {
                    { "page", page },
                    { "message", message },
                    { "platform", _platform },
                    { "deviceId", _deviceId }
               }
               );
        }


        public void Identify(string orgId, string email, string name, string deviceId, string appVersion,string osVersion)
        {
            _userId = email;
            _deviceId = deviceId;

            // A null organisation id or name is sent as an empty string; the other traits are
            // passed as given.
            Analytics.Client.Identify(
              email,
              new Traits
              {
                { "orgid", orgId ?? "" },
                { "name", name ?? "" },
                { "deviceId", _deviceId },
                { "appVersion", appVersion },
                { "osVersion", osVersion },
                { "platform",_platform }
              });
        }

        public void LogError(string errorMessage)
        {
            Analytics.Client.Track(
                _userId,
                "Exception",
                new Properties
                {
                    { "message", errorMessage},
                    { "platform", _platform }, 
                    { "deviceId", _deviceId }}
                );
        }

        public void Flush()
        {
            // Pushes any queued events out now instead of waiting for the background send.
            Analytics.Client.Flush();
        }
    }
}
