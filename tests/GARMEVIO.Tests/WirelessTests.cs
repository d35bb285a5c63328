using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Tracking.Contracts;
using InTheHand.Bluetooth;
using Stubs.Server;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using XLabs.Ioc;
using Xunit;

namespace GARMEVIO.Tests
{
    [Collection("app")]
    public class WirelessTests
    {
        public WirelessTests(AppFixture app) { }

        /// <summary>
        /// Milwaukee Tool's Bluetooth SIG company identifier (357): the stand-in tags advertise as the
        /// wireless library's Milwaukee model, the seeded tags' model.
        /// </summary>
        const ushort MilwaukeeCompanyId = 0x0165;

        static async Task Begin()
        {
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            await await Ui.Main(() => new UserService().ValidateSession());
        }

        /// <summary>A tag heard by the radio: its manufacturer data carries the tag's id (hex) after the company identifier.</summary>
        static void Hear(string mac, string uniqueId) =>
            Bluetooth.Feed(new BluetoothAdvertisingEvent(new BluetoothDevice(mac, null, false), -50,
                new Dictionary<ushort, byte[]> { { MilwaukeeCompanyId, Convert.FromHexString(uniqueId) } }));

        static async Task<Page> Open(string button)
        {
            await Ui.Show(() => new NavigationPage(new WirelessScanHomePage()));
            var top = await Ui.Page(p => p is WirelessScanHomePage);
            var tap = await Ui.Main(() => Ui.All<Button>(top).First(b => b.Text == button));
            await Ui.Until(() => tap.IsVisible && tap.IsEnabled, button + " to be shown and enabled");
            await Ui.Tap(tap);
            return await Ui.Page(p => p != top);
        }

        /// <summary>Feeds the tag until the condition holds (the scan starts a moment after the tap).</summary>
        static async Task HearUntil(string mac, string uniqueId, Func<bool> found)
        {
            var end = DateTime.UtcNow + Ui.Patience;
            while (!await Ui.Main(found))
            {
                if (DateTime.UtcNow > end) throw new TimeoutException("The tag " + uniqueId + " was not listed.");
                Hear(mac, uniqueId);
                await Task.Delay(200);
            }
        }

        // A new scan at Main Warehouse hears the drill's tag; the drill moves from NOT FOUND to
        // SCANNED, and stopping the scan saves it as a wireless scan of the location.
        [Fact]
        public async Task ANewScanFindsTheTaggedItemAndSavesTheScan()
        {
            await Begin();
            var page = (NewScanPage)await Open("New Scan");

            await Ui.TapView(await Ui.Main(() => Ui.All<GARMEVIO.Mobile.Core.Controls.MultipleLabelLayout>(page).First()));
            await Ui.PickCard(await Ui.Page(p => p is LocationSearchPage), "Main Warehouse");
            await Ui.Page(p => p == page);
            var start = await Ui.Main(() => Ui.All<Button>(page).First(b => b.Text == "Start Scan"));
            await Ui.Page(p => start.IsEnabled);
            Assert.Equal(new[] { "Hammer Drill" }, await Ui.Main(() => page.ViewModel.UnScannedItems.Select(i => i.Title).ToArray()));

            await Ui.Tap(start);
            await HearUntil("AA:00:00:00:00:01", Store.DrillTagUniqueId, () => page.ViewModel.ScannedItems.Any());
            await Ui.Tap(start);

            Assert.Equal(new[] { "Hammer Drill" }, await Ui.Main(() => page.ViewModel.ScannedItems.Select(i => i.Title).ToArray()));
            Assert.Empty(await Ui.Main(() => page.ViewModel.UnScannedItems.ToArray()));
            await Ui.Page(p => { lock (Store.Current.Lock) return Store.Current.ScanHistory.Any(h => h.ItemId == Store.Id(8, 1)); });
            lock (Store.Current.Lock)
            {
                var scan = Store.Current.ScanHistory.Single(h => h.ItemId == Store.Id(8, 1));
                Assert.Equal(Store.MainWarehouseId, scan.ScannedAt);
                Assert.Equal(TrackingSourceType.MobileWirelessScan, scan.SourceType);
            }
        }

        // A tag still linked to an item that is no longer found is heard before the drill's tag;
        // the scan goes on without an error and lists only the drill.
        [Fact]
        public async Task ATagOfAnItemNoLongerFoundIsNotListed()
        {
            lock (Store.Current.Lock)
                if (!Store.Current.BleTags.Any(t => t.UniqueId == "0E0E0E0E"))
                    Store.Current.BleTags.Add(new BleTagDto { BleTagId = Guid.NewGuid(), OrgId = Store.OrgId, UniqueId = "0E0E0E0E", TagModelId = Store.WirelessTagModelId, ItemId = Guid.NewGuid() });
            var errors = HeadlessPlatform.Errors.Count;
            int scans;
            lock (Store.Current.Lock)
                scans = Store.Current.ScanHistory.Count;
            await Begin();
            var page = (NewScanPage)await Open("New Scan");
            await Ui.TapView(await Ui.Main(() => Ui.All<GARMEVIO.Mobile.Core.Controls.MultipleLabelLayout>(page).First()));
            await Ui.PickCard(await Ui.Page(p => p is LocationSearchPage), "Main Warehouse");
            var start = await Ui.Main(() => Ui.All<Button>(page).First(b => b.Text == "Start Scan"));
            await Ui.Page(p => p == page && start.IsEnabled);

            await Ui.Tap(start);
            await HearUntil("AA:00:00:00:00:01", Store.DrillTagUniqueId, () => { Hear("AA:00:00:00:00:0E", "0E0E0E0E"); return page.ViewModel.ScannedItems.Any(); });
            await Ui.Tap(start);

            Assert.Equal(new[] { "Hammer Drill" }, await Ui.Main(() => page.ViewModel.ScannedItems.Select(i => i.Title).ToArray()));
            Assert.Equal(errors, HeadlessPlatform.Errors.Count);
            await Ui.Until(() => { lock (Store.Current.Lock) return Store.Current.ScanHistory.Count > scans; }, "the scan saved");
            lock (Store.Current.Lock)
            {
                // The scan holds the drill alone, and is taken out again for the new scan test.
                Assert.Equal(new[] { Store.Id(8, 1) }, Store.Current.ScanHistory.Skip(scans).Select(h => h.ItemId));
                Store.Current.ScanHistory.RemoveRange(scans, Store.Current.ScanHistory.Count - scans);
            }
        }

        /// <summary>Add New Tags, Find New Tags, hears a new tag and taps its ADD: the Create New Tag page.</summary>
        static async Task<CreateNewTagPage> AddNewTag(string mac, string uniqueId)
        {
            await Open("Add New Tags");
            var filters = await Ui.Page(p => p is AddNewTagsFilterPage);
            await Ui.Tap(await Ui.Main(() => Ui.All<Button>(filters).First(b => b.Text == "Find New Tags")));
            var scan = await Ui.Page(p => p is AddNewTagsScanPage);
            var list = await Ui.Main(() => Ui.All<ListView>(scan).First());
            var viewModel = await Ui.Main(() => (ScanNewTagViewModel)scan.BindingContext);

            await HearUntil(mac, uniqueId, () => viewModel.ScannedTags.Any(t => t.UniqueId == uniqueId));
            var add = await Ui.Main(() =>
            {
                var tag = viewModel.ScannedTags.First(t => t.UniqueId == uniqueId);
                var cell = (ViewCell)((ITemplatedItemsView<Cell>)list).TemplatedItems[viewModel.ScannedTags.IndexOf(tag)];
                return Ui.All<Button>(cell.View).First(b => b.Text == "ADD");
            });
            await Ui.Tap(add);
            return (CreateNewTagPage)await Ui.Page(p => p is CreateNewTagPage);
        }

        // A new tag is heard, ADD opens Create New Tag, and Save registers it with its serial number.
        [Fact]
        public async Task ANewTagIsAddedWithItsSerialNumber()
        {
            await Begin();
            var create = await AddNewTag("AA:00:00:00:00:09", "0F0E0D0C");
            await Ui.Main(() => Ui.All<Editor>(create).First().Text = "SN-778");
            await Ui.TapToolbar(create, "Save");
            var dialog = await Ui.Dialog();
            HeadlessPlatform.Answer(dialog.Buttons[0]);

            Assert.Equal("Tag Saved!", dialog.Message);
            lock (Store.Current.Lock)
            {
                var tag = Store.Current.BleTags.Single(t => t.UniqueId == "0F0E0D0C");
                Assert.Equal("SN-778", tag.SerialNumber);
                Assert.Equal(Store.WirelessTagModelId, tag.TagModelId);
                Assert.Null(tag.ItemId);
            }
        }

        // Linking the new tag to an item that has a tag asks first; Link moves the item to the new tag.
        [Fact]
        public async Task LinkingToATaggedItemAsksAndMovesTheLink()
        {
            await Begin();
            var create = await AddNewTag("AA:00:00:00:00:0A", "0A0B0C0D");
            var grinder = Store.Id(8, 3);
            // What the item search's "Link Tag" action calls back with the chosen item.
            await Ui.Main(() => { _ = create.LinkExistingItem(grinder); });

            var ask = await Ui.Dialog();
            HeadlessPlatform.Answer("Link");
            await Ui.Until(() => !ask.IsOpen, "the question to close");
            var done = await Ui.Dialog();
            HeadlessPlatform.Answer(done.Buttons[0]);

            Assert.Equal("Item Linked", ask.Title);
            Assert.Contains(Store.GrinderTagUniqueId, ask.Message);
            Assert.Equal("Tag Linked to Angle Grinder!", done.Message);
            lock (Store.Current.Lock)
            {
                Assert.Equal(grinder, Store.Current.BleTags.Single(t => t.UniqueId == "0A0B0C0D").ItemId);
                Assert.Null(Store.Current.BleTags.Single(t => t.UniqueId == Store.GrinderTagUniqueId).ItemId);
            }
        }

        // Linking a tag that is already in use to the grinder is refused, and the grinder keeps its own tag.
        [Fact]
        public async Task LinkingATagInUseKeepsTheItemsTag()
        {
            var grinder = Store.Id(8, 3);
            lock (Store.Current.Lock)
            {
                foreach (var tag in Store.Current.BleTags.Where(t => t.ItemId == grinder))
                    tag.ItemId = null;
                Store.Current.BleTags.Single(t => t.UniqueId == Store.GrinderTagUniqueId).ItemId = grinder;
                if (!Store.Current.BleTags.Any(t => t.UniqueId == "0C0C0C0C"))
                    Store.Current.BleTags.Add(new BleTagDto { BleTagId = Guid.NewGuid(), OrgId = Store.OrgId, UniqueId = "0C0C0C0C", TagModelId = Store.WirelessTagModelId });
            }
            await Begin();
            var create = await AddNewTag("AA:00:00:00:00:0C", "0C0C0C0C");
            await Ui.Main(() => { _ = create.LinkExistingItem(grinder); });

            var ask = await Ui.Dialog();
            HeadlessPlatform.Answer("Link");
            await Ui.Until(() => !ask.IsOpen, "the question to close");
            var refused = await Ui.Dialog();
            HeadlessPlatform.Answer(refused.Buttons[0]);

            Assert.Equal("Tag in use", refused.Title);
            lock (Store.Current.Lock)
                Assert.Equal(grinder, Store.Current.BleTags.Single(t => t.UniqueId == Store.GrinderTagUniqueId).ItemId);
        }

        // Create New Item and Link: an existing model picked in the wizard opens its page; back,
        // another model picked opens that model's page.
        [Fact]
        public async Task AnExistingModelPickedForANewItemOpensThatModel()
        {
            await Begin();
            var create = await AddNewTag("AA:00:00:00:00:0B", "0B0C0D0E");
            await Ui.TapView(Ui.All<StackLayout>(create).First(l => l.Children.OfType<Label>().Any(t => t.Text == "Create New Item and Link")));
            await CreateItemTests.PickStage<CreateToolCategoryPage>("Power Tools");
            await CreateItemTests.PickStage<CreateToolManufacturerPage>("Acme");
            foreach (var (model, id) in new[] { ("HD-500", Store.Id(4, 1)), ("AG-115", Store.Id(4, 2)) })
            {
                var step = await Ui.Page(p => p is CreateToolModelPage);
                await CreateItemTests.PickStage<CreateToolModelPage>(model);
                HeadlessPlatform.Answer((await Ui.Dialog()).Buttons[0]);
                var detail = await Ui.Page(p => p is ModelDetailPage);
                Assert.Equal(id, ((ModelDetailViewModel)detail.BindingContext).ModelId);
                await Ui.Main(() => detail.Navigation.PopAsync());
                await Ui.Page(p => p == step);
            }
        }

        // The history lists the user's wireless scans by location; a scan opens with its items.
        [Fact]
        public async Task ScanHistoryOpensAScanWithItsItems()
        {
            await Begin();
            await Open("View Scan History");
            var history = await Ui.Page(p => p is ScanHistoryPage);
            var list = await Ui.Main(() => Ui.All<ListView>(history).First());
            var viewModel = await Ui.Main(() => (ScanHistoryViewModel)history.BindingContext);
            await Ui.Page(p => viewModel.ScanGroupings?.Any(g => g.LocationDescription == "North Job Site") == true);
            var north = await Ui.Main(() => viewModel.ScanGroupings.First(g => g.LocationDescription == "North Job Site"));

            await Ui.Main(() => list.SelectedItem = north);

            var items = await Ui.Page(p => p is ScanHistoryItemListPage);
            Assert.Equal(new[] { "Angle Grinder" }, await Ui.Main(() => ((ScanHistoryItemListViewModel)items.BindingContext).Items.Select(i => i.Title).ToArray()));
        }
    }
}
