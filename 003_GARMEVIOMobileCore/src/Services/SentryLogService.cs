/*
 * Wraps another log service so that every call still reaches it, and also reports to Sentry:
 * errors become Sentry events and Identify sets the Sentry user. The constructor starts the Sentry
 * SDK, so Sentry is ready before any method runs. LogAction and Flush go only to the wrapped
 * service.
 */
using System;
using Sentry;
using Sentry.Extensibility;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;

namespace GARMEVIO.Mobile.Core.Services
{
    public class SentryLogService : ILogService
    {
        private readonly ILogService _internalLogService;

        public SentryLogService(ILogService internalLogService, string sentryDsn)
        {
            _internalLogService = internalLogService;
            // Setup runs in the constructor, so each new instance re-runs SDK initialization with
            // its own DSN.
            InitSentry(sentryDsn);
        }

        public void Flush()
        {
            _internalLogService.Flush();
        }

        public void Identify(string orgId, string email, string name, string deviceId,
            string appVersion, string osVersion)
        {
            _internalLogService.Identify(orgId, email, name, deviceId, appVersion, osVersion);
            // Only orgId, email and name reach Sentry; the device id and the app and OS versions
            // stay with the wrapped service.
            AddUserInfo(orgId, email, name);
        }

        public void LogAction(string page, LogActionType type, string message)
        {
            _internalLogService.LogAction(page, type, message);
        }

        public void LogError(Exception ex)
        {
            _internalLogService.LogError(ex);
            SentrySdk.CaptureException(ex);
        }

        public void LogError(string errorMessage)
        {
            _internalLogService.LogError(errorMessage);
            // The message is sent at Error level so it is recorded as an error rather than at the
            // SDK's default message level.
            SentrySdk.CaptureMessage(errorMessage, SentryLevel.Error);
        }

        private void InitSentry(string sentryDsn)
        {
            SentryXamarin.Init(x =>
            {
                x.Dsn = sentryDsn;
                x.Debug = false;
                // A rate of 1.0 samples every transaction for tracing.
                x.TracesSampleRate = 1.0;
                x.AddXamarinFormsIntegration();
            });
        }

        private void AddUserInfo(string orgId, string email, string username)
        {
            SentrySdk.ConfigureScope(scope =>
            {
                scope.User = new SentryUser
                {
                    Id = orgId,
                    Email = email,
                    Username = username,
                };
            });
        }
    }
}
