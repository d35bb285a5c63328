using System;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Services;
using Stubs.AndroidHost;
using Stubs.Server;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using XLabs.Ioc;

namespace GARMEVIO.Tests
{
    /// <summary>What the user does, done on the app's main thread: find, type, tap, answer.</summary>
    public static class Ui
    {
        public static readonly TimeSpan Patience = TimeSpan.FromSeconds(20);

        public static Task<T> Main<T>(Func<T> func) => HeadlessPlatform.InvokeOnMainThread(func);
        public static Task Main(Action action) => HeadlessPlatform.InvokeOnMainThread(action);

        /// <summary>The element with this ClassId (or x:Name-less StyleId) below root.</summary>
        public static T Find<T>(Element root, string classId) where T : Element
        {
            if (root is T match && (root.ClassId == classId || root.StyleId == classId)) return match;
            return ((IElementController)root).LogicalChildren.Select(c => Find<T>(c, classId)).FirstOrDefault(e => e != null);
        }

        public static Task Type(Entry entry, string text) => Main(() => entry.Text = text);

        public static Task Tap(Button button) => Main(() => ((IButtonController)button).SendClicked());

        /// <summary>Shows a page as the app's only page, the way the login pages are shown.</summary>
        public static Task<Page> Show(Func<Page> create) => Main(() => Application.Current.MainPage = create());

        /// <summary>Waits for the next dialog the app shows that is still open.</summary>
        public static async Task<HeadlessDialog> Dialog()
        {
            var end = DateTime.UtcNow + Patience;
            while (DateTime.UtcNow < end)
            {
                var dialog = HeadlessPlatform.OpenDialog;
                if (dialog != null) return dialog;
                await Task.Delay(50);
            }
            throw new TimeoutException("No dialog; page shown: " + await Main(() => Launcher.Describe(HeadlessPlatform.CurrentPage))
                + string.Concat(HeadlessPlatform.Errors.Select(e => Environment.NewLine + e)));
        }

        public static Task<Page> Page(Func<Page, bool> fits) => Launcher.WaitForPage(fits, Patience);

        /// <summary>
        /// Begins behind the licence check: a session the stand-in issued for the user, stored as
        /// the login stores it (token, user, cluster URL, menu and the licences' source ids).
        /// </summary>
        public static Task StoreSession(Guid userId, MenuType menu)
        {
            var store = Store.Current;
            string token;
            lock (store.Lock)
                token = store.NewSession(store.Users.First(u => u.Id == userId), (int)menu, null).Token;
            return Main(() =>
            {
                var appService = Resolver.Resolve<AppService>();
                var settings = appService.GetAppSetting();
                settings.SessionToken = token;
                settings.UserId = userId;
                settings.BaseUrl = GARMEVIO.Mobile.Core.AppInfo.MapClusterNameToMobileApiUrl("local");
                settings.SelectedMenu = menu;
                settings.SourceIds = ((int)menu).ToString();
                appService.SaveSetting(settings);
            });
        }
    }
}
