using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.ViewModels.ItemDetail;
using Stubs.Server;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace GARMEVIO.Tests
{
    [Collection("app")]
    public class CountTests
    {
        public CountTests(AppFixture app) { }

        /// <summary>Behind the licence check, with the core RPC client holding the token too.</summary>
        static async Task<Page> Begin(Page first)
        {
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            await await Ui.Main(() => new UserService().ValidateSession());
            await Ui.Show(() => new NavPage(first));
            return await Ui.Page(p => p == first);
        }

        /// <summary>Taps the list's row the way a tap selects it.</summary>
        static Task TapRow<T>(Page page, System.Func<T, bool> which) where T : class => Ui.Main(() =>
        {
            var list = Ui.All<ListView>(page).First();
            list.SelectedItem = list.ItemsSource.Cast<object>().OfType<T>().First(which);
        });

        /// <summary>The tool is with the holder again, as seeded (other tests move it).</summary>
        static void GiveTo(System.Guid holder, System.Guid item)
        {
            lock (Store.Current.Lock)
                Store.Current.Items.Single(i => i.Id == item).AssignedToId = holder;
        }

        // Verify My Tools makes a ticket of what the user holds; tapping a tool verifies it;
        // a quantity item answered 0 in its prompt (and confirmed) is verified at its count and
        // shown so in the list.
        [Fact]
        public async Task VerifyMyToolsVerifiesTheTappedTool()
        {
            GiveTo(Store.DemoUserId, Store.Id(8, 2));
            GiveTo(Store.DemoUserId, Store.Id(8, 8));
            var home = await Begin(await Ui.Main(() => new VerifyHomePage()));
            await TapRow<IconCardViewCellModel>(home, c => c.Title == "Verify My Tools");
            var page = await Ui.Page(p => p is VerifyTicketContentPage);
            var vm = (VerifyTicketContentViewModel)page.BindingContext;
            await Ui.Until(() => vm.Items.Any(i => i.Title == "Hammer Drill"), "the user's tools");

            await TapRow<CardViewCellModel>(page, i => i.Title == "Hammer Drill");
            await Ui.Until(() => vm.Items.First(i => i.Title == "Hammer Drill").IsVerified, "the drill verified");

            lock (Store.Current.Lock)
            {
                var ticket = Store.Current.CountTickets.Last(t => t.EntityId == Store.DemoUserId);
                var drill = ticket.Summaries.Single(s => s.ItemId == Store.Id(8, 2));
                Assert.True(drill.Verified);
                Assert.Equal(1, drill.Counted);
            }

            await TapRow<CardViewCellModel>(page, i => i.Title == "Safety Glasses");
            await Ui.AnswerPrompt("0");
            HeadlessPlatform.Answer("OK");
            await Ui.Until(() => { lock (Store.Current.Lock) return Store.Current.CountTickets.Last(t => t.EntityId == Store.DemoUserId).Summaries.Single(s => s.ItemId == Store.Id(8, 8)).Verified; }, "the glasses verified");
            await Ui.Until(() => vm.Items.First(i => i.Title == "Safety Glasses").IsVerified, "the glasses shown verified");
        }

        /// <summary>Count Location or Employee → North Job Site: the ticket made for it, listing the grinder it holds.</summary>
        static Task<Page> CountNorthJobSite()
        {
            GiveTo(Store.NorthJobId, Store.Id(8, 3));
            return CountLocation("North Job Site", "Angle Grinder");
        }

        /// <summary>Count Location or Employee → the location: the ticket made for it, once it lists the item titled so.</summary>
        static async Task<Page> CountLocation(string location, string listed)
        {
            var home = await Begin(await Ui.Main(() => new CountInventoryHomePage()));
            await TapRow<IconCardViewCellModel>(home, c => c.Title == "Count Location or Employee");
            var search = await Ui.Page(p => p is LocationSearchPage && ((BaseListingViewModel)p.BindingContext).Items.Any());
            await TapRow<CardViewCellModel>(search, i => i.Title == location);
            var page = await Ui.Page(p => p is CountInventoryContentPage);
            var vm = (CountInventoryContentViewModel)page.BindingContext;
            await Ui.Until(() => vm.Items.Any(i => i.Title == listed), "the location's items");
            return page;
        }

        // Counting a location: its ticket lists what it holds; a code typed in the scan box is
        // counted on that ticket.
        [Fact]
        public async Task CountingALocationCountsTheScannedItem()
        {
            var page = await CountNorthJobSite();

            await Ui.Main(() =>
            {
                var scanBox = Ui.All<Entry>(page).First();
                scanBox.Text = "100003";
                scanBox.SendCompleted();
            });

            await Ui.Until(() => { lock (Store.Current.Lock) return Store.Current.CountTickets.Last().Summaries.Single(s => s.ItemId == Store.Id(8, 3)).Counted == 1; }, "the grinder counted");
            lock (Store.Current.Lock)
            {
                var ticket = Store.Current.CountTickets.Last();
                Assert.Equal(Store.NorthJobId, ticket.EntityId);
                Assert.Equal(1, ticket.Summaries.Single(s => s.ItemId == Store.Id(8, 3)).Expected);
            }
        }

        // On the ticket just made for a location, a barcode from the device's scanner is
        // counted on that ticket.
        [Fact]
        public async Task ScanningOnANewCountTicketCountsTheItem()
        {
            var page = await CountNorthJobSite();
            var ticketId = ((CountInventoryContentViewModel)page.BindingContext).TicketId;

            Ui.ScanBarcode("100003");

            await Ui.Until(() => { lock (Store.Current.Lock) return Store.Current.CountTickets.Single(t => t.Id == ticketId).Summaries.Single(s => s.ItemId == Store.Id(8, 3)).Counted == 1; }, "the grinder counted");
        }

        // The kit found from SEARCH lists its drill; scanning the kit on a count of the
        // Main Warehouse counts the drill in it.
        [Fact]
        public async Task AKitListsItsToolAndScanningItCountsIt()
        {
            MoveTransferTests.KitAtTheWarehouse();
            var home = await Begin(await Ui.Main(() => new HomeSearchPage()));
            await Ui.Main(() => Ui.Find<EFloatingButton>(home, "SearchFAB").Clicked(null, null));
            var search = await Ui.Page(p => p is SuggestionResultPage);
            await Ui.Main(() => Ui.Find<SearchBar>(search, "SearchBar").Text = "KIT-001");
            var list = Ui.Find<ListView>(search, "ItemListingListView");
            CardViewCellModel kit = null;
            await Ui.Until(() => (kit = ((System.Collections.IEnumerable)list.ItemsSource ?? new object[0]).Cast<object>()
                .SelectMany(o => o is System.Collections.IEnumerable g ? g.Cast<object>() : new[] { o }).OfType<CardViewCellModel>()
                .FirstOrDefault(c => c.GroupedBy == "Item Number" && c.Title == "Drill Kit")) != null, "the kit suggested");
            await Ui.Main(() => list.SelectedItem = kit);

            var detail = await Ui.Page(p => p is ItemDetailPage);
            var vm = (ItemDetailViewModel)detail.BindingContext;
            await Ui.Until(() => vm.Sections.SelectMany(s => s).OfType<ItemDetailLinkedCellModel>().Any(), "the kit's tool");
            Assert.Equal(new[] { (Store.Id(8, 1), "Hammer Drill: HD-500, Acme") }, await Ui.Main(() =>
                vm.Sections.SelectMany(s => s).OfType<ItemDetailLinkedCellModel>().Select(r => (r.Id, r.Title + ": " + r.Detail)).ToArray()));
            Assert.Contains("Item: KIT-001", await Ui.Main(() => Ui.All<Label>(detail).Select(l => l.Text).ToArray()));

            var page = await CountLocation("Main Warehouse", "Drill Kit");
            var ticketId = ((CountInventoryContentViewModel)page.BindingContext).TicketId;

            Ui.ScanBarcode("400001");

            await Ui.Until(() =>
            {
                lock (Store.Current.Lock)
                    return Store.Current.CountTickets.Single(t => t.Id == ticketId).Summaries.Any(s => s.ItemId == Store.Id(8, 1) && s.Counted == 1);
            }, "the kit's drill counted");
        }
    }
}
