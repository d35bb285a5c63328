using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.ViewModels;
using Stubs.Server;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace GARMEVIO.Tests
{
    [Collection("app")]
    public class MoveTransferTests
    {
        public MoveTransferTests(AppFixture app) { }

        /// <summary>The first card that fits in the list (any list when listId is null), once it shows.</summary>
        internal static async Task<CardViewCellModel> Card(Page page, string listId, Func<CardViewCellModel, bool> fits)
        {
            CardViewCellModel card = null;
            await Ui.Until(() => (card = (listId == null ? Ui.All<ListView>(page) : new[] { Ui.Find<ListView>(page, listId) })
                .SelectMany(Cards).FirstOrDefault(fits)) != null, "a card on " + page.GetType().Name);
            return card;
        }

        internal static CardViewCellModel[] Cards(ListView list) =>
            ((IEnumerable)list?.ItemsSource ?? new object[0]).Cast<object>()
                .SelectMany(o => o is IEnumerable group ? group.Cast<object>() : new[] { o }).OfType<CardViewCellModel>().ToArray();

        /// <summary>Chooses the entity of the search page opened by tapping the row (on its tab, when named).</summary>
        static async Task Choose<TSearch>(View row, string title, string tab = null) where TSearch : Page
        {
            await Ui.TapView(row);
            var search = await Ui.Page(p => p is TSearch);
            if (tab != null)
                await Ui.Tap(Ui.All<Button>(search).First(b => b.Text == tab));
            var card = await Card(search, "ItemListingListView", c => c.Title == title);
            await Ui.Main(() => Ui.Find<ListView>(search, "ItemListingListView").SelectedItem = card);
            await Ui.Page(p => !(p is TSearch));
        }

        internal static View ByAutomationId(Page page, string id) => Ui.All<View>(page).First(v => v.AutomationId == id);

        /// <summary>Signs on the signature page reached by choosing the employee who signs.</summary>
        internal static async Task SignAs(string employee)
        {
            var employees = await Ui.Page(p => p is EmployeeSearchSelectionPage);
            var card = await Card(employees, "ItemListingListView", c => c.Title.Contains(employee));
            await Ui.Main(() => Ui.Find<ListView>(employees, "ItemListingListView").SelectedItem = card);
            var signature = await Ui.Page(p => p is SignaturePage);
            await Ui.TapToolbar(signature, "Done");
        }

        internal static TransferRecord LastTransfer()
        {
            lock (Store.Current.Lock)
                return Store.Current.Transfers.LastOrDefault();
        }

        static Guid HolderOf(Guid itemId)
        {
            lock (Store.Current.Lock)
                return Store.Current.Items.First(i => i.Id == itemId).AssignedToId;
        }

        // A move ticket from the warehouse to the north job site (after taps on the cost code
        // rows, which do nothing yet), its tool and 5 of the warehouse's zip ties (a material,
        // from its owner there) entered in the scan box, submitted from the menu.
        [Fact]
        public async Task AMovedToolIsAtTheNewLocation()
        {
            var drill = Store.Id(8, 1);
            var dialogsBefore = HeadlessPlatform.Dialogs.Count;
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            await Ui.Show(() => new NavPage(new MovePage()));
            var move = await Ui.Page(p => p is MovePage);
            var from = Ui.Find<MultipleLabelLayout>(move, "FromEntry");
            await Ui.TapView(from); // the first tap opens the header
            foreach (var costCode in Ui.All<MultipleLabelLayout>(move).Where(l => l.LabelText == "C-Code").ToList())
                await Ui.TapView(costCode); // with no cost center chosen, a cost code row does nothing
            await Choose<LocationSearchPage>(from, "Main Warehouse");
            await Choose<LocationSearchPage>(Ui.Find<MultipleLabelLayout>(move, "ToEntry"), "North Job Site");
            var viewModel = await Ui.Main(() => (MoveViewModel)move.BindingContext);
            await Ui.Until(() => viewModel.SelectedToName == "North Job Site", "the destination");

            await Ui.Main(() => ((IButtonController)Ui.Find<Button>(move, "DoneButton")).SendClicked());
            var scanBox = Ui.All<EntryClickableImageLayout>(move).First();
            await Ui.Main(() => { scanBox.Entry.Text = "100001"; scanBox.Entry.SendCompleted(); });
            await Ui.Until(() => viewModel.CanSubmit, "the tool on the ticket");
            await Ui.Main(() => { scanBox.Entry.Text = "300002"; scanBox.Entry.SendCompleted(); });
            await Ui.AnswerPrompt("5");
            await Card(move, null, c => c.Title == "Zip Ties (100)");
            await Task.Delay(1500); // a failed request's error shows a second later (BaseService.FireOnApiErrorMessage)

            await Ui.TapToolbar(move, "");
            HeadlessPlatform.Answer((await Ui.Dialog()).Buttons.First(b => b == "Submit Ticket"));
            await Ui.Until(() => !viewModel.CanClear, "the ticket submitted and cleared");
            Assert.Equal(Store.NorthJobId, HolderOf(drill));
            lock (Store.Current.Lock)
                Assert.Equal(5, Store.Current.Items.Single(i => i.ModelId == Store.Id(4, 5) && i.AssignedToId == Store.NorthJobId).Quantity);
            Assert.DoesNotContain(HeadlessPlatform.Dialogs.Skip(dialogsBefore), d => d.Title == "Error");
        }
    
        // The scan box raises a code scanned after a typed character whole (the scanner types
        // it after what is there).
        [Fact]
        public async Task ACodeScannedAfterATypedCharacterIsRaisedWhole()
        {
            var raised = await Ui.Main(() =>
            {
                string code = null;
                var scanBox = new EntryClickableImageLayout();
                scanBox.KeyBoardWedgeDetected += (s, e) => code = e;
                scanBox.Entry.Text = "1";
                scanBox.Entry.Text = "1100003";
                return code;
            });
            Assert.Equal("100003", raised);
        }

        /// <summary>The kit and its drill back at the warehouse, the drill in the kit, as seeded (other tests move them).</summary>
        internal static void KitAtTheWarehouse()
        {
            lock (Store.Current.Lock)
                foreach (var item in Store.Current.Items.Where(i => i.Id == Store.DrillKitId || i.Id == Store.Id(8, 1)))
                {
                    item.AssignedToId = Store.MainWarehouseId;
                    if (item.Id != Store.DrillKitId) item.KitId = Store.DrillKitId;
                }
        }

        /// <summary>A transfer ticket from one holder to another (on its tab, when named), delivered by Bea, at its items.</summary>
        static async Task<Page> TransferItems(string from, string to, string toTab = null)
        {
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            await Ui.Show(() => new NavPage(new TransferTicketPage(true)));
            var ticket = await Ui.Page(p => p is TransferTicketPage);
            await Choose<LocationSearchPage>(ByAutomationId(ticket, "TransferTicket_From"), from);
            await Choose<LocationSearchPage>(ByAutomationId(ticket, "TransferTicket_To"), to, toTab);
            await Choose<EmployeeSearchSelectionPage>(ByAutomationId(ticket, "TransferTicket_DeliveredBy"), "Brown, Bea");
            var viewModel = await Ui.Main(() => (TransferTicketViewModel)ticket.BindingContext);
            await Ui.Until(() => viewModel.SelectedToName == to && viewModel.DeliveredById == Store.BeaEmployeeId, "the ticket header");

            await Ui.TapToolbar(ticket, "NEXT");
            return await Ui.Page(p => p is TransferItemListingPage);
        }

        /// <summary>Submits the ticket once its line shows, confirms it and signs as Bea, until the server holds the transfer.</summary>
        static async Task SubmitTransfer(Page items, Guid line)
        {
            await Card(items, null, c => c.Id == line);
            await Ui.TapToolbar(items, "");
            HeadlessPlatform.Answer((await Ui.Dialog()).Buttons.First(b => b == "Submit Ticket"));

            var confirm = await Ui.Page(p => p is TransferConfirmPage);
            await Card(confirm, null, c => c.Id == line);
            await Ui.Tap((Button)ByAutomationId(confirm, "TransferConfirm_Transfer"));
            await SignAs("Bea");
            await Ui.Until(() => LastTransfer()?.Request.Lines.Any(l => l.ItemId == line) == true, "the transfer");
        }

        // A transfer ticket from the north job site to the employee Carl, delivered by Bea,
        // its grinder entered in the scan box, confirmed (Carl's certifications checked) and
        // signed for by Bea.
        [Fact]
        public async Task ATransferredToolIsHeldByTheNewHolder()
        {
            var grinder = Store.Id(8, 3);
            var items = await TransferItems("North Job Site", "Cole, Carl", "Employee");
            var scanBox = Ui.All<EntryClickableImageLayout>(items).First();
            await Ui.Main(() => { scanBox.Entry.Text = "100003"; scanBox.Entry.SendCompleted(); });
            await SubmitTransfer(items, grinder);

            Assert.Equal(Store.CarlEmployeeId, HolderOf(grinder));
            Assert.Equal(Store.BeaEmployeeId, LastTransfer().Request.DeliveredById);
            Assert.NotEmpty(LastTransfer().Signature);
        }

        // DRL-001 typed on a transfer from the Main Warehouse is in KIT-001: "Maintain
        // Association" transfers the kit, and the drill with it; typed on a transfer back, "Break
        // from kit" transfers the drill alone, and it leaves the kit.
        [Fact]
        public async Task AKitTransfersWithItsToolAndAToolTransferredAloneLeavesIt()
        {
            var drill = Store.Id(8, 1);
            KitAtTheWarehouse();
            async Task TransferDrill(string from, string to, string answer, Guid line)
            {
                var items = await TransferItems(from, to);
                var scanBox = Ui.All<EntryClickableImageLayout>(items).First();
                await Ui.Main(() => { scanBox.Entry.Text = "DRL-001"; scanBox.Entry.SendCompleted(); });
                HeadlessPlatform.Answer((await Ui.Dialog()).Buttons.First(b => b == answer));
                await SubmitTransfer(items, line);
            }

            await TransferDrill("Main Warehouse", "South Job Site", "Maintain Association", Store.DrillKitId);
            Assert.Equal(Store.SouthJobId, HolderOf(Store.DrillKitId));
            Assert.Equal(Store.SouthJobId, HolderOf(drill));

            await TransferDrill("South Job Site", "Main Warehouse", "Break from kit", drill);
            Assert.Equal(Store.MainWarehouseId, HolderOf(drill));
            Assert.Equal(Store.SouthJobId, HolderOf(Store.DrillKitId));
            lock (Store.Current.Lock)
                Assert.Null(Store.Current.Items.Single(i => i.Id == drill).KitId);
        }
    
        // An express check in of Alex's grinder to the main warehouse: the items Alex holds
        // are listed (on the second visit, after going back once), the grinder's actions offered
        // once, the grinder ticked, sent on with the Android toolbar's action and signed for;
        // then a new check in/out is shown.
        [Fact]
        public async Task ACheckedInToolIsBackAtTheLocation()
        {
            var grinder = Store.Id(8, 4);
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            await Ui.Show(() => new NavPage(new ExpressSetupPage()));
            var setup = await Ui.Page(p => p is ExpressSetupPage);
            var viewModel = await Ui.Main(() => (ExpressSetupViewModel)setup.BindingContext);
            Assert.True(viewModel.IsExpressCheckIn);
            var rows = Ui.All<MultipleLabelScannerLayout>(setup).ToList();
            await Choose<StockpointSearchPage>(rows[0], "Main Warehouse");
            await Ui.TapView(rows[1]);
            var employees = await Ui.Page(p => p is LocationSearchPage);
            await Ui.Tap(Ui.All<Button>(employees).First(b => b.Text == "Employee"));
            var alex = await Card(employees, "ItemListingListView", c => c.Title == "Ames, Alex");
            await Ui.Main(() => Ui.Find<ListView>(employees, "ItemListingListView").SelectedItem = alex);
            await Ui.Until(() => viewModel.EmployeeId == Store.AlexUserId && viewModel.LocationId == Store.MainWarehouseId, "the check in set up");

            await Ui.TapToolbar(setup, "NEXT");
            var left = await Ui.Page(p => p is ExpressContentPage);
            await Ui.Main(() => left.Navigation.PopModalAsync());
            await Ui.TapToolbar(await Ui.Page(p => p == setup), "NEXT");
            var content = await Ui.Page(p => p is ExpressContentPage && p != left);
            var line = (CheckableCardViewCellModel)await Card(content, null, c => c.Id == grinder);
            var dialogsBefore = HeadlessPlatform.Dialogs.Count;
            await Ui.Main(() => line.ClickedIcon.Execute(null));
            HeadlessPlatform.Answer((await Ui.Dialog()).Buttons.First(b => b == "Cancel"));
            await Task.Delay(500);
            Assert.Single(HeadlessPlatform.Dialogs.Skip(dialogsBefore)); // the item's actions, from this page alone
            if (!line.Checked)
                await Ui.Main(() => Ui.All<ListView>(content).First().SelectedItem = line);
            await Ui.TapActivityToolbar();
            var confirm = await Ui.Page(p => p is TransferConfirmPage);
            await Card(confirm, null, c => c.Id == grinder);
            await Ui.Tap((Button)ByAutomationId(confirm, "TransferConfirm_Transfer"));
            await SignAs("Bea");

            await Ui.Until(() => HolderOf(grinder) == Store.MainWarehouseId, "the grinder checked in");
            Assert.Equal(Store.AlexUserId, LastTransfer().Request.FromId);
            await Ui.Page(p => p is ExpressSetupPage && p != setup); // the signature page gone, a new check in/out shown
        }
    }
}
