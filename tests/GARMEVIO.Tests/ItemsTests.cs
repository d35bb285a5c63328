using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels.ItemDetail;
using Xamarin.Forms.Platform.Android;
using GARMEVIO.Mobile.Core.ViewModels;
using Stubs.Server;
using Xamarin.Forms;
using Xunit;

namespace GARMEVIO.Tests
{
    [Collection("app")]
    public class ItemsTests
    {
        public ItemsTests(AppFixture app) { }

        /// <summary>Behind the licence check as the demo user, with the permissions the session validation stores.</summary>
        static async Task SignedIn()
        {
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            await await Ui.Main(() => new UserService().ValidateSession());
        }

        /// <summary>The cards a listing page shows once its list has them.</summary>
        static async Task<CardViewCellModel[]> Cards(Page page, int atLeast = 1)
        {
            var list = Ui.Find<ListView>(page, "ItemListingListView");
            CardViewCellModel[] cards = null;
            await Ui.Until(() => (cards = ((IEnumerable)list.ItemsSource ?? new object[0]).Cast<object>()
                .SelectMany(o => o is IEnumerable group ? group.Cast<object>() : new[] { o }).OfType<CardViewCellModel>().ToArray()).Length >= atLeast,
                "cards on " + page.GetType().Name);
            return cards;
        }

        static Task Select(Page page, CardViewCellModel card) =>
            Ui.Main(() => Ui.Find<ListView>(page, "ItemListingListView").SelectedItem = card);

        // Search from the search home, pick a description and see the items of it.
        [Fact]
        public async Task SearchingADescriptionListsItsItems()
        {
            await SignedIn();
            var home = await Ui.Show(() => new NavPage(new HomeSearchPage()));
            await Ui.Main(() => Ui.Find<EFloatingButton>(home, "SearchFAB").Clicked(null, null));

            var search = await Ui.Page(p => p is SuggestionResultPage);
            await Ui.Main(() => Ui.Find<SearchBar>(search, "SearchBar").Text = "Hammer");
            var description = (await Cards(search)).First(c => c.GroupedBy == "Description" && c.Title == "Hammer Drill");
            await Select(search, description);

            var items = await Ui.Page(p => p is FilteredItemsListingPage);
            var cards = await Cards(items, 2);
            Assert.Equal(new[] { "DRL-001", "DRL-002" }, cards.Select(c => c.Detail.Split('\n')[1].Substring(0, 7)).OrderBy(n => n));
        }

        // A field user with move rights taps a tool listed with her and is offered both
        // tickets; Add to Move Ticket puts it on the move ticket.
        [Fact]
        public async Task AListedToolIsAddedToTheMoveTicket()
        {
            var drill = Store.Id(8, 2);
            lock (Store.Current.Lock)
                Store.Current.Items.First(i => i.Id == drill).AssignedToId = Store.DemoUserId;
            await SignedIn();
            await Ui.Main(() => XLabs.Ioc.Resolver.Resolve<MoveService>().ClearMoveTicket());
            var items = await Ui.Show(() => new NavPage(new FilteredItemsListingPage(EntityType.Employee, Store.DemoUserId)));
            await Ui.Until(() => Ui.Find<ListView>(items, "ItemListingListView").ItemsSource != null, "the list");
            await Select(items, (await Cards(items)).First(c => c.Id == drill));

            var sheet = await Ui.Dialog();
            Assert.Contains("Add to Transfer Ticket", sheet.Buttons);
            HeadlessPlatform.Answer("Add to Move Ticket");
            await Ui.Until(() => XLabs.Ioc.Resolver.Resolve<MoveService>().GetMoveItems().Any(i => i.ToolId == drill), "the drill on the move ticket");
        }

        /// <summary>Shows a detail page and chooses one of its actions (the toolbar's action sheet).</summary>
        static async Task<Page> DetailAction(System.Func<Page> create, string action)
        {
            var page = await Ui.Show(() => new NavPage(create()));
            var detail = await Ui.Main(() => ((NavigationPage)page).RootPage);
            await Ui.Until(() => detail.ToolbarItems.Any(i => i.AutomationId == "MoreToolbarIcon")
                && ((IEnumerable)detail.BindingContext.GetType().GetProperty("Actions").GetValue(detail.BindingContext)).Cast<object>()
                    .Any(a => a.ToString() == action.Replace(" ", "")), "the actions");
            await Ui.Main(() => ((IMenuItemController)detail.ToolbarItems.First(i => i.AutomationId == "MoreToolbarIcon")).Activate());
            var sheet = await Ui.Dialog();
            Assert.True(sheet.Buttons.Contains(action), sheet.Title + " " + sheet.Message + ": " + string.Join(", ", sheet.Buttons));
            HeadlessPlatform.Answer(action);
            return detail;
        }

        /// <summary>Taps the row of the detail page in edit mode.</summary>
        static Task TapRow(Page detail, ItemDetailCellType row) => Ui.Main(() =>
            Ui.All<ListView>(detail).First().SelectedItem = ((ItemDetailViewModel)detail.BindingContext).Sections.SelectMany(s => s)
                .OfType<FormRowViewCellModel>().First(r => r.ItemCellType == row));

        // Edit an item, change its status and choose its responsible party, then save; the
        // server holds both.
        [Fact]
        public async Task ChangingAnItemsStatusAndResponsiblePartyIsSaved()
        {
            await SignedIn();
            var drill = Store.Id(8, 2);
            var detail = await DetailAction(() => new ItemDetailPage(drill, ItemType.UniqueItem), "Edit Item");
            await Ui.Until(() => ((ItemDetailViewModel)detail.BindingContext).IsEditing, "edit mode");
            await TapRow(detail, ItemDetailCellType.Status);

            var statuses = await Ui.Page(p => p is StatusListingPage);
            var list = Ui.All<ListView>(statuses).First();
            await Ui.Until(() => ((IEnumerable)list.ItemsSource).Cast<CardViewCellModel>().Any(c => c.Title == "Needs Repair"), "statuses");
            await Ui.Main(() => list.SelectedItem = ((IEnumerable)list.ItemsSource).Cast<CardViewCellModel>().First(c => c.Title == "Needs Repair"));

            await Ui.Until(() => { lock (Store.Current.Lock) return Store.Current.Items.First(i => i.Id == drill).StatusCodeId == Store.Id(5, 2); }, "the status saved");
            await Ui.Page(p => p == detail);

            await TapRow(detail, ItemDetailCellType.ResponsibleParty);
            await Ui.PickCard(await Ui.Page(p => p is EmployeeSearchSelectionPage), "Brown, Bea");
            await Ui.Page(p => p == detail);
            await Ui.TapToolbar(detail, "Save");
            await Ui.Until(() => { lock (Store.Current.Lock) return Store.Current.Items.First(i => i.Id == drill).ResponsiblePartyId == Store.BeaEmployeeId; }, "the responsible party saved");
        }

        // A photo from the camera, with its summary, is attached to the item and listed; it comes
        // back while another navigation on the main thread still runs, and is asked for when
        // that one ends.
        [Fact]
        public async Task APhotoTakenIsAttachedToTheItem()
        {
            await SignedIn();
            var drill = Store.Id(8, 1);
            var photo = new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3, 0xFF, 0xD9 };
            Plugin.Media.CrossMedia.FeedPhoto(photo);
            await Ui.HoldNavigationForTwoSeconds();
            var page = await Ui.Show(() => new NavPage(new AttachmentListingPage(drill, true)));

            var prompt = (Acr.UserDialogs.PromptPage)await Ui.Page(p => p is Acr.UserDialogs.PromptPage);
            await Ui.Type(prompt.Entry, "Scratched casing");
            await Ui.Tap(prompt.OkButton);

            await Ui.Until(() => ((AttachmentsViewModel)((NavigationPage)page).RootPage.BindingContext).Items.Any(a => a.Summary == "Scratched casing"), "the attachment listed");
            lock (Store.Current.Lock)
                Assert.Equal(photo, Store.Current.Attachments.Single(a => a.RecordId == drill).Content);
        }

        // Edit a model's category through the category list and give it a manufacturer
        // created on the way; the server holds the new category and manufacturer.
        [Fact]
        public async Task EditingAModelsCategoryAndManufacturerIsSaved()
        {
            await SignedIn();
            var grinder = Store.Id(4, 2);
            var detail = await DetailAction(() => new ModelDetailPage(grinder), "Edit Model Details");
            await Ui.Until(() => ((ModelDetailViewModel)detail.BindingContext).IsEditing, "edit mode");
            Task Tap(ItemDetailCellType row) => Ui.Main(() => Ui.All<ListView>(detail).First().SelectedItem = ((ModelDetailViewModel)detail.BindingContext).Sections
                .SelectMany(s => s).OfType<FormRowViewCellModel>().First(r => r.ItemCellType == row));

            await Tap(ItemDetailCellType.Category);
            var categories = await Ui.Page(p => p is CreateToolStageListingPage);
            await Select(categories, (await Cards(categories)).First(c => c.Title == "Access Equipment"));
            await Ui.Page(p => p == detail);
            await Tap(ItemDetailCellType.Manufacturer);
            var manufacturers = await Ui.Page(p => p is CreateToolStageListingPage);
            await Ui.PickCard(manufacturers, "< Create New Manufacturer >");
            await Ui.Main(() =>
            {
                Ui.All<Entry>(manufacturers).First().Text = "Grindwell";
                ((IButtonController)Ui.All<Button>(manufacturers).First(b => b.Text == "OK")).SendClicked();
            });
            await Ui.Page(p => p == detail);
            await Ui.TapToolbar(detail, "Save");

            await Ui.Until(() => { lock (Store.Current.Lock) return Store.Current.Model(grinder).Category == "Access Equipment"; }, "the category saved");
            lock (Store.Current.Lock)
                Assert.Equal("Grindwell", Store.Current.Model(grinder).Manufacturer);
        }

        /// <summary>The item number the detail page's header shows ("Item: DRL-001"), read on the main thread.</summary>
        static string NumberShown(Page detail) =>
            Ui.All<Label>(detail).Select(l => l.Text).FirstOrDefault(t => t != null && t.StartsWith("Item:"));

        // A barcode from the scanner on the search home opens its item, its number in the
        // header; the scan is tracked. A barcode scanned on that item page opens the item it names.
        [Fact]
        public async Task AScannedBarcodeOpensItsItemAndAScanThereOpensTheNext()
        {
            await SignedIn();
            await Ui.Show(() => new NavPage(new HomeSearchPage()));
            await Ui.Page(p => p is HomeSearchPage);
            Ui.ScanBarcode("100003");

            var detail = await Ui.Page(p => p is ItemDetailPage);
            // The page listens once it has loaded (no longer busy), as the user sees it.
            await Ui.Until(() => NumberShown(detail) == "Item: GRD-001" && !((ItemDetailViewModel)detail.BindingContext).IsBusy, "the grinder's page loaded");
            await Ui.Until(() => { lock (Store.Current.Lock) return Store.Current.ItemScans.Contains(("barcode", Store.Id(8, 3), Store.DemoUserId)); }, "the scan tracked");

            Ui.ScanBarcode("100001");
            await Ui.Until(() => NumberShown(detail) == "Item: DRL-001", "the drill opened");
            Assert.Equal(Store.Id(8, 1), await Ui.Main(() => ((ItemDetailViewModel)detail.BindingContext).ItemId));
        }

        // An RFID tag read by the TSL reader on the search home opens its item; the scan is tracked.
        [Fact]
        public async Task AnRfidReadOpensItsItem()
        {
            await SignedIn();
            await Ui.Show(() => new NavPage(new HomeSearchPage()));
            await Ui.Page(p => p is HomeSearchPage);
            await Ui.ReadRfids("E28011606000020A4B2C0D31");

            var detail = await Ui.Page(p => p is ItemDetailPage);
            Assert.Equal(Store.Id(8, 4), await Ui.Main(() => ((ItemDetailViewModel)detail.BindingContext).ItemId));
            await Ui.Until(() => { lock (Store.Current.Lock) return Store.Current.ItemScans.Contains(("rfid", Store.Id(8, 4), Store.DemoUserId)); }, "the scan tracked");
        }

        // A barcode read by the camera on the search home opens its item; the camera scan is tracked.
        [Fact]
        public async Task ACameraScanOpensItsItem()
        {
            await SignedIn();
            await Ui.Show(() => new NavPage(new HomeSearchPage()));
            var search = await Ui.Page(p => p is HomeSearchPage);
            await Ui.Main(() => ((IMenuItemController)search.ToolbarItems.First(i => i.AutomationId == "BarcodeScanIcon")).Activate());
            await Ui.CameraFrame("100001");

            await Ui.Page(p => p is ItemDetailPage);
            await Ui.Until(() => { lock (Store.Current.Lock) return Store.Current.ItemScans.Contains(("camera", Store.Id(8, 1), Store.DemoUserId)); }, "the scan tracked");
        }

        [Fact]
        public async Task AnUnknownBarcodeShowsNoItemsFound()
        {
            await SignedIn();
            await Ui.Show(() => new NavPage(new HomeSearchPage()));
            await Ui.Page(p => p is HomeSearchPage);
            Ui.ScanBarcode("999999");

            var alert = await Ui.Dialog();
            HeadlessPlatform.Answer(alert.Buttons[0]);
            Assert.Equal("No items found for '999999'.", alert.Message);
        }
    }
}
