// Stand-in for Sentry.Xamarin.Forms (not served here): SentryXamarin.Init hands the options on to the served Sentry package.
// With a DSN that does not parse (the redacted placeholder the app passes) Sentry is not started, so nothing is sent.
using System;

namespace Sentry
{
    public class SentryXamarinOptions : SentryOptions { }

    public static class SentryXamarin
    {
        public static void Init(Action<SentryXamarinOptions> configureOptions)
        {
            var options = new SentryXamarinOptions();
            configureOptions(options);
            if (IsDsn(options.Dsn))
                SentrySdk.Init(options);
        }

        /// <summary>A DSN is an absolute URL with a key and a project: scheme://key@host/project.</summary>
        private static bool IsDsn(string dsn)
        {
            return Uri.TryCreate(dsn, UriKind.Absolute, out var uri)
                && !string.IsNullOrEmpty(uri.UserInfo)
                && uri.AbsolutePath.Trim('/').Length > 0;
        }
    }

    public static class SentryXamarinOptionsExtensions
    {
        /// <summary>The Forms integration adds navigation breadcrumbs; the stand-in adds none.</summary>
        public static void AddXamarinFormsIntegration(this SentryXamarinOptions options)
        {
        }
    }
}
