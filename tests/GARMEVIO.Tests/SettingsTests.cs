/*
 * Exercises the pages reached from the SETTINGS menu entry against the stub server's Store and the
 * app's stored settings. OpenSettings first stores a server session and launches to the master
 * page, then overwrites the source ids and remembered reader in the local settings, and only after
 * that opens SETTINGS, so every test starts on the same page. Each test then drives rows, pickers,
 * toolbar items or dialogs on the main thread and checks both sides. On the local side that is
 * AppSettings; on the server side it is the Store session or user that ServerSession and direct
 * Store reads return under Store's lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels;
using Stubs.Server;
using TechnologySolutions.Rfid.AsciiProtocol.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using XLabs.Ioc;
using Xunit;

namespace GARMEVIO.Tests
{
    /// <summary>The jobs reached from SETTINGS.</summary>
    [Collection("app")]
    public class SettingsTests
    {
        /// <summary>
        /// The display name of the reader the Bluetooth list shows; the resume test saves it as the
        /// remembered device.
        /// </summary>
        const string Reader = "Stand-in RFID Reader";

        public SettingsTests(AppFixture app) { }

        /// <summary>
        /// Behind the licence check: the user's session stored and validated as at start, the
        /// licences' source ids and saved reader as the login and Bluetooth page would leave them,
        /// then SETTINGS tapped in the side menu.
        /// </summary>
        static async Task<SettingsPage> OpenSettings(Guid userId, string sourceIds = "7", string savedReader = null)
        {
            // The session has to be stored before launch so the app starts behind the login and
            // reaches the master page.
            await Ui.StoreSession(userId, MenuType.Field);
            await Ui.LaunchToMaster();
            await Ui.Main(() =>
            {
                // These settings are written after launch, overwriting what StoreSession stored; a
                // null savedReader clears any remembered reader that an earlier test left behind.
                var settings = AppSettings();
                settings.SourceIds = sourceIds;
                settings.SavedBluetoothDevice = savedReader;
                Resolver.Resolve<AppService>().SaveSetting(settings);
            });
            // OpenMenu returns the root page of the detail navigation page, and the cast throws if
            // SETTINGS opens anything else.
            return (SettingsPage)await Ui.OpenMenu("SETTINGS");
        }

        /// <summary>
        /// Reads the stored settings afresh each time; every use here runs it through Ui.Main or
        /// Ui.Until, so it always runs on the main thread.
        /// </summary>
        static SqlAppSettings AppSettings() => Resolver.Resolve<AppService>().GetAppSetting();

        static Session ServerSession(string token)
        {
            // The Assert.Null checks in the tests expect this to give null for a token whose
            // session the server has ended.
            lock (Store.Current.Lock) return Store.Current.SessionOf(token);
        }

        /// <summary>
        /// Returns the first view of type T whose label equals text and throws when there is none.
        /// </summary>
        static T Row<T>(Page page, Func<T, string> label, string text) where T : View =>
            Ui.All<T>(page).First(r => label(r) == text);

        /// <summary>
        /// Settings rows come in two layouts, so either kind's LabelText may match; TapView then
        /// fires the row's first tap gesture.
        /// </summary>
        static Task TapRow(Page page, string text) =>
            Ui.TapView(Ui.All<View>(page).First(v =>
                (v as SettingLabelLayout)?.LabelText == text || (v as MultipleLabelLayout)?.LabelText == text));

        /// <summary>
        /// Resolved on each access, so it always reads the scanner service's current connection
        /// manager.
        /// </summary>
        static IReaderConnectionManager ReaderManager => Resolver.Resolve<IScannerService>().GetConnectionManager();

        /// <summary>
        /// Assumes the main page is the MasterPage and reads its menu, so it must be called on the
        /// main thread, as Ui.Until and Ui.Main both do.
        /// </summary>
        static List<string> MenuTitles() =>
            ((MasterPage)Application.Current.MainPage).MenuPage.Menu.ItemsSource.Cast<OptionItemBase>().Select(i => i.Title).ToList();

        // A user licensed for both modes picks Warehouse; the session is swapped, the stock
        // location kept on the new session and the menu becomes the warehouse menu.
        [Fact]
        public async Task ChangeModeSwapsTheSessionAndTheMenuFollows()
        {
            // With two source ids the mode picker has a second entry to choose.
            var page = await OpenSettings(Store.DemoUserId, "7,8");
            // The old token is read before the swap so the test can later check that its server
            // session was ended.
            var oldToken = await Ui.Main(() => AppSettings().SessionToken);

            // Index 1 is the second mode; the assertions below expect Warehouse.
            await Ui.Main(() => Ui.All<Picker>(page).First().SelectedIndex = 1);

            // The swap finishes after the picker changes, so the test waits for the rebuilt menu
            // rather than for a page.
            await Ui.Until(() => MenuTitles().Contains("PICK TICKETS"), "the warehouse menu");
            var settings = await Ui.Main(AppSettings);
            Assert.Equal(MenuType.Warehouse, settings.SelectedMenu);
            Assert.DoesNotContain("MOVE", await Ui.Main(MenuTitles));
            Assert.Null(ServerSession(oldToken));
            var session = ServerSession(settings.SessionToken);
            Assert.Equal((int)MenuType.Warehouse, session.SourceId);
            // The location pinned on the old session is expected to carry over to the new one.
            Assert.Equal(Store.MainWarehouseId, session.PinnedLocationId);
        }

        // Stock Location lists the org's locations; the one tapped is pinned on the session.
        [Fact]
        public async Task PinningAStockLocationShowsItAndTheSessionHoldsIt()
        {
            var page = await OpenSettings(Store.DemoUserId);
            await TapRow(page, "Stock Location");
            var listing = await Ui.Page(p => p is PinnableLocationListingPage);
            var list = await Ui.Main(() => Ui.All<ListView>(listing).First());
            // ItemsSource is read afresh on each call because the listing fills after it is shown
            // and may still be null.
            Func<CardViewCellModel> yard = () => list.ItemsSource?.Cast<CardViewCellModel>().FirstOrDefault(c => c.Title == "Yard Stock");
            await Ui.Until(() => yard() != null, "Yard Stock listed");

            await Ui.Main(() => list.SelectedItem = yard());

            // Choosing a location is expected to return to the same SettingsPage instance.
            await Ui.Page(p => p == page);
            Assert.Equal("Yard Stock", await Ui.Main(() => Row<MultipleLabelLayout>(page, r => r.LabelText, "Stock Location").DetailLabelText));
            var token = await Ui.Main(() => AppSettings().SessionToken);
            Assert.Equal(Store.YardStockId, ServerSession(token).PinnedLocationId);
        }

        // Permissions shows the stored permission rows of a view-only user.
        [Fact]
        public async Task PermissionsShowWhatTheUserMayDo()
        {
            var page = await OpenSettings(Store.ViewerUserId);
            await TapRow(page, "Permissions");
            var permissions = await Ui.Page(p => p is PermissionsPage);

            // ToDictionary would throw if two permission rows shared a label.
            var rows = await Ui.Main(() => Ui.All<ListView>(permissions).First().ItemsSource.Cast<FormRowViewCellModel>()
                .ToDictionary(r => r.Label, r => r.Value));
            Assert.Equal("No", rows["Change Status"]);
            Assert.Equal("No", rows["Move Items"]);
            Assert.Equal("Yes", rows["Verify Items"]);
        }

        // Bluetooth Devices lists the reader; the one tapped is connected and remembered, and
        // Turn Off Scanner puts it to sleep.
        [Fact]
        public async Task AReaderIsConnectedRememberedAndTurnedOff()
        {
            var page = await OpenSettings(Store.DemoUserId);
            await TapRow(page, "Bluetooth Devices");
            var devices = await Ui.Page(p => p is BluetoothDevicesPage);
            var list = await Ui.Main(() => Ui.All<ListView>(devices).First());
            await Ui.Until(() => list.ItemsSource?.Cast<INamedReader>().Any(r => r.DisplayName == Reader) == true, "the reader listed");

            await Ui.Main(() => list.SelectedItem = list.ItemsSource.Cast<INamedReader>().First(r => r.DisplayName == Reader));
            // The dialog is captured before it is answered, and its message is checked afterwards.
            var dialog = await Ui.Dialog();
            HeadlessPlatform.Answer("OK");
            Assert.Equal("Connection Successful", dialog.Message);
            Assert.Equal(Reader, await Ui.Main(() => AppSettings().SavedBluetoothDevice));

            await Ui.Main(() => devices.Navigation.PopAsync());
            await Ui.Page(p => p == page);
            var turnOff = await Ui.Main(() => Row<SettingLabelLayout>(page, r => r.LabelText, "Turn Off Scanner"));
            // Turn Off Scanner and Unlink Scanner are both expected to be visible once a reader is
            // connected.
            Assert.True(await Ui.Main(() => turnOff.IsVisible && Row<SettingLabelLayout>(page, r => r.LabelText, "Unlink Scanner").IsVisible));

            await Ui.TapView(turnOff);
            Assert.Equal("Turn Off Scanner", (await Ui.Dialog()).Title);
            HeadlessPlatform.Answer("Yes");
            // Both checks run on the main thread inside Until: the row has to disappear and the
            // reader has to stop being connected.
            await Ui.Until(() => !turnOff.IsVisible && ReaderManager.ConnectionState != ReaderConnectionState.Connected, "the reader asleep");
        }

        // Back in the app with a remembered reader asleep, the reconnect screen connects it;
        // Unlink Scanner then forgets it.
        [Fact]
        public async Task OnResumeTheRememberedReaderIsReconnectedAndUnlinkForgetsIt()
        {
            // The reader is put to sleep first, so a connection left by an earlier test cannot
            // make the reconnect look successful.
            await Ui.Main(() => Resolver.Resolve<IScannerService>().SleepDevice());
            var page = await OpenSettings(Store.DemoUserId, savedReader: Reader);

            // A pause followed by a resume acts as the user leaving the app and coming back, which
            // starts the reconnect to the remembered reader.
            await Ui.Main(() => { Ui.Activity.PerformPause(); Ui.Activity.PerformResume(); });

            // An empty modal stack shows the reconnect screen has closed after connecting.
            await Ui.Until(() => ReaderManager.ConnectionState == ReaderConnectionState.Connected
                                 && Application.Current.MainPage.Navigation.ModalStack.Count == 0, "the reader reconnected");
            Assert.Equal(Reader, await Ui.Main(() => ReaderManager.ConnectedReader.DisplayName));

            var unlink = await Ui.Main(() => Row<SettingLabelLayout>(page, r => r.LabelText, "Unlink Scanner"));
            await Ui.TapView(unlink);
            HeadlessPlatform.Answer("Yes");
            // Unlinking has to both clear the remembered name in the settings and hide the row.
            await Ui.Until(() => AppSettings().SavedBluetoothDevice == null && !unlink.IsVisible, "the reader forgotten");
            Assert.NotEqual(ReaderConnectionState.Connected, await Ui.Main(() => ReaderManager.ConnectionState));
        }

        // Back in the app with the remembered reader out of range, the reconnect screen keeps
        // trying while the app runs on; Cancel takes the user back.
        [Fact]
        public async Task OnResumeWithTheRememberedReaderOutOfRangeCancelGoesBack()
        {
            await Ui.Main(() => Resolver.Resolve<IScannerService>().SleepDevice());
            // The remembered name differs from Reader, so the reconnect screen stays up and its
            // Cancel button can be tapped.
            var page = await OpenSettings(Store.DemoUserId, savedReader: "Van RFID Reader");

            await Ui.Main(() => { Ui.Activity.PerformPause(); Ui.Activity.PerformResume(); });
            var reconnect = await Ui.Page(p => p is AutoConnectionPage);
            await Ui.Tap(Ui.Find<Button>(reconnect, "CancelButton"));
            await Ui.Page(p => p == page);
        }

        // Preferences shows the stored preference; switching it off saves it.
        [Fact]
        public async Task APreferenceSwitchedOffIsSaved()
        {
            // The preference is set on the server before the page opens, so the switch can only be
            // on if the page loads it from the server.
            lock (Store.Current.Lock) Store.Current.Users.First(u => u.Id == Store.AlexUserId).Preferences.AutoCheckExpressCheckInLines = true;
            var page = await OpenSettings(Store.AlexUserId);
            await TapRow(page, "Preferences");
            var preferences = await Ui.Page(p => p is UserPreferencesPage);
            // Takes the first SwitchCell across all table sections.
            var cell = await Ui.Main(() => Ui.All<TableView>(preferences).First().Root.SelectMany(s => s).OfType<SwitchCell>().First());
            await Ui.Until(() => cell.On, "the stored preference shown");

            await Ui.Main(() => cell.On = false);

            // The save is checked on the server's user record, not in local settings.
            await Ui.Until(() => { lock (Store.Current.Lock) return !Store.Current.Users.First(u => u.Id == Store.AlexUserId).Preferences.AutoCheckExpressCheckInLines; },
                "the preference saved");
        }

        // Log Out ends the session on the server, clears the local one and shows the login.
        [Fact]
        public async Task LogOutEndsTheSessionAndShowsTheLogin()
        {
            var page = await OpenSettings(Store.DemoUserId);
            var token = await Ui.Main(() => AppSettings().SessionToken);

            await Ui.TapToolbar(page, "Log Out");

            // Either login page is accepted here.
            await Ui.Page(p => p is PlatformLoginPage || p is LoginPage);
            Assert.Null(ServerSession(token));
            // Besides the server session ending, the local token must also be cleared.
            Assert.Null(await Ui.Main(() => AppSettings().SessionToken));
        }
    }
}
