using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Droid;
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

        /// <summary>Every element of type T below root, in tree order.</summary>
        public static IEnumerable<T> All<T>(Element root) where T : Element =>
            (root is T match ? new[] { match } : Enumerable.Empty<T>())
                .Concat(((IElementController)root).LogicalChildren.SelectMany(c => All<T>(c)));

        /// <summary>Taps a view that reacts through its TapGestureRecognizer (e.g. a settings row).</summary>
        public static Task TapView(View view) =>
            Main(() => view.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(view));

        /// <summary>Taps a toolbar item of the page by its text.</summary>
        public static Task TapToolbar(Page page, string text) =>
            Main(() => ((IMenuItemController)page.ToolbarItems.First(i => i.Text == text)).Activate());

        /// <summary>Taps the action of the Android toolbar (the activity's, not a page's ToolbarItem).</summary>
        public static Task TapActivityToolbar() => Main(() =>
            ((Android.App.Activity)Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
                .FindViewById<AndroidX.AppCompat.Widget.Toolbar>(GARMEVIO.Mobile.Droid.Resource.Id.toolbar).PerformMenuItemClick());

        /// <summary>The activity LaunchToMaster started (PerformPause / PerformResume: the user leaves and comes back).</summary>
        public static MainActivity Activity { get; private set; }

        /// <summary>Starts the app on the stored session (see StoreSession) and waits for the master page.</summary>
        public static async Task<MasterPage> LaunchToMaster()
        {
            Activity = await HeadlessPlatform.Launch<MainActivity>();
            await Page(p => Application.Current.MainPage is MasterPage);
            return await Main(() => (MasterPage)Application.Current.MainPage);
        }

        /// <summary>Taps the side-menu entry of the master page shown and returns the page it opens.</summary>
        public static async Task<Page> OpenMenu(string title)
        {
            var detail = await Main(() =>
            {
                var master = (MasterPage)Application.Current.MainPage;
                var menu = master.MenuPage.Menu;
                menu.SelectedItem = ((IEnumerable<OptionItemBase>)menu.ItemsSource).First(i => i.Title == title);
                return ((NavigationPage)master.Detail).RootPage;
            });
            return await Page(p => p == detail);
        }

        public static Task Type(Entry entry, string text) => Main(() => entry.Text = text);

        /// <summary>A barcode read by the Bluebird scanner, broadcast the way it sends one (ScannerService_Droid's receiver).</summary>
        public static void ScanBarcode(string barcode) =>
            Android.App.Application.Context.SendBroadcast(new Android.Content.Intent(GARMEVIO.Mobile.Droid.Platform.ScannerService_Droid.Constants.ACTION_BARCODE_CALLBACK_DECODING_DATA)
                .PutExtra(GARMEVIO.Mobile.Droid.Platform.ScannerService_Droid.Constants.EXTRA_BARCODE_DECODING_DATA, System.Text.Encoding.Default.GetBytes(barcode)));

        /// <summary>Tags read by the TSL reader (connected first, as its Bluetooth page does): trigger pulled, the tags, released.</summary>
        public static async Task ReadRfids(params string[] epcs)
        {
            var manager = XLabs.Ioc.Resolver.Resolve<GARMEVIO.Mobile.Core.Interfaces.IScannerService>().GetConnectionManager();
            var reader = TechnologySolutions.Rfid.AsciiProtocol.Extensions.ReaderConnectionManager.Readers[0];
            if (manager.ConnectionState != TechnologySolutions.Rfid.AsciiProtocol.Extensions.ReaderConnectionState.Connected)
                await manager.ConnectAsync(reader);
            reader.Feed("SW: single");
            foreach (var epc in epcs)
                reader.Feed("EP: " + epc);
            reader.Feed("SW: off");
        }

        /// <summary>The camera scan page shown sees a frame holding the barcode (drawn with ZXing.Net's writer).</summary>
        public static async Task CameraFrame(string barcode)
        {
            var scanPage = (ZXing.Net.Mobile.Forms.ZXingScannerPage)await Page(p => p is ZXing.Net.Mobile.Forms.ZXingScannerPage);
            var image = new ZXing.BarcodeWriterPixelData { Format = ZXing.BarcodeFormat.CODE_128, Options = { Width = 300, Height = 100 } }.Write(barcode);
            await Main(() => scanPage.Feed(new ZXing.RGBLuminanceSource(image.Pixels, image.Width, image.Height, ZXing.RGBLuminanceSource.BitmapFormat.BGRA32)));
        }

        public static Task Tap(Button button) => Main(() => ((IButtonController)button).SendClicked());

        /// <summary>
        /// Shows a page as the app's only page, the way the login pages are shown; as Android does
        /// when the main page changes, the modal pages still open go.
        /// </summary>
        public static async Task<Page> Show(Func<Page> create)
        {
            // A test begins from its own state: a dialog an earlier test left open is closed first.
            for (var left = HeadlessPlatform.OpenDialog; left != null; left = HeadlessPlatform.OpenDialog)
            {
                HeadlessPlatform.Answer(left.Buttons[0]);
                await Until(() => !left.IsOpen, "the left dialog to close");
            }
            return await Main(() => Application.Current.MainPage = create());
        }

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

        /// <summary>Waits for the row with this title on a listing page (BaseListingPage) and taps it.</summary>
        public static async Task PickCard(Page page, string title)
        {
            var list = Find<ListView>(page, "ItemListingListView");
            GARMEVIO.Mobile.Core.ViewModels.CardViewCellModel card = null;
            await Until(() => (card = ((System.Collections.IEnumerable)list.ItemsSource ?? new object[0]).Cast<object>()
                .OfType<GARMEVIO.Mobile.Core.ViewModels.CardViewCellModel>().FirstOrDefault(c => c.Title == title)) != null, "the row " + title);
            await Main(() => list.SelectedItem = card);
        }

        /// <summary>Another navigation on the main thread takes the app's navigation lock and ends two seconds later.</summary>
        public static Task HoldNavigationForTwoSeconds() => Main(() =>
        {
            GARMEVIO.Mobile.Core.AppInfo.IsNavigationAvailable();
            Device.StartTimer(TimeSpan.FromSeconds(2), () => { GARMEVIO.Mobile.Core.AppInfo.FinishedNavProcess(); return false; });
        });

        /// <summary>Waits for the prompt (Acr.UserDialogs' PromptPage), types the text and taps OK.</summary>
        public static async Task AnswerPrompt(string text)
        {
            var prompt = (Acr.UserDialogs.PromptPage)await Page(p => p is Acr.UserDialogs.PromptPage);
            await Main(() => { prompt.Entry.Text = text; ((IButtonController)prompt.OkButton).SendClicked(); });
        }

        /// <summary>
        /// Signs in on the web page a web view below root shows, as the user does there: once the
        /// Android WebView (made by the renderer 004 exports for the view) shows the sign-in form,
        /// fills in the user name and password and submits it.
        /// </summary>
        public static async Task SignInOnWebPage(Element root, string user, string password)
        {
            Android.Webkit.WebView web = null;
            await Until(() => (web = All<WebView>(root).Select(v => (Platform.GetRenderer(v) as WebViewRenderer)?.Control).FirstOrDefault(w => w != null))?.Html?.Contains("<form") == true,
                "the web view's sign-in form");
            await web.SubmitForm(new Dictionary<string, string> { { "username", user }, { "password", password } });
        }

        /// <summary>Waits until the condition, read on the main thread, holds.</summary>
        public static async Task Until(Func<bool> condition, string what = "condition")
        {
            var end = DateTime.UtcNow + Patience;
            while (!await Main(condition))
            {
                if (DateTime.UtcNow > end)
                    throw new TimeoutException("Waited for " + what + "; page shown: " + await Main(() => Launcher.Describe(HeadlessPlatform.CurrentPage))
                        + string.Concat(HeadlessPlatform.Errors.Select(e => Environment.NewLine + e)));
                await Task.Delay(50);
            }
        }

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
