/*
 * Drives receiving against a purchase order through the real pages, with the stub server's Store
 * holding the data. Each step waits with Ui.Page or Ui.Until for the next page or for the view
 * model's data, and only then acts on it on the main thread, so the test follows the app's own
 * order: order list, order lines, quantity, items to add, item information, back to the lines,
 * Done, then signature. The end state is read from Store under its lock.
 */
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.DataModels.View;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Pages.PurchaseOrder;
using GARMEVIO.Mobile.Core.Pages.Receiving;
using GARMEVIO.Mobile.Core.ViewModels.PurchaseOrder;
using GARMEVIO.Mobile.Core.ViewModels.Receiving;
using Stubs.Server;
using Xamarin.Forms;
using Xunit;

namespace GARMEVIO.Tests
{
    [Collection("app")]
    public class ReceivingTests
    {
        public ReceivingTests(AppFixture app) { }

        /// <summary>
        /// Waits, up to Ui.Patience, for a page of type T to be shown and returns it.
        /// </summary>
        static Task<Page> Popup<T>() where T : Page => Ui.Page(p => p is T);

        /// <summary>
        /// Raises Clicked on the first button whose Text matches exactly; First throws if the page
        /// has no such button.
        /// </summary>
        static Task TapButton(Page page, string text) => Ui.Main(() => ((IButtonController)Ui.All<Button>(page).First(b => b.Text == text)).SendClicked());

        // An order's line is received with a barcode given to one tool, signed for; the order
        // line counts them and the tools are in stock at the order's destination.
        [Fact]
        public async Task ReceivingAnOrderLinePutsTheItemsInStock()
        {
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            var orders = await Ui.Main(() => new PurchaseOrdersPage());
            await Ui.Show(() => new NavigationPage(orders));
            // The row index used below comes from Items, so the tap must wait until the order is
            // in that list.
            await Ui.Until(() => ((PurchaseOrdersViewModel)orders.BindingContext).Items.Any(o => o.VendorSummary == "PO-5001, Acme Supply"), "the open order");
            await Ui.Main(() =>
            {
                var list = Ui.All<ListView>(orders).First();
                // The row index is the order's position in the view model's Items, which stands in
                // for its position in the ListView; the cell argument is left null.
                list.NotifyRowTapped(((PurchaseOrdersViewModel)orders.BindingContext).Items.ToList().FindIndex(o => o.VendorSummary.StartsWith("PO-5001")), null);
            });

            var receive = await Ui.Page(p => p is ReceiveItemsPage);
            var lines = (POLinesViewModel)receive.BindingContext;
            await Ui.Until(() => lines.Items.Any(l => l.ModelDescription == "Angle Grinder"), "the order's lines");
            await Ui.Main(() =>
            {
                var list = Ui.All<ListView>(receive).First();
                // The cell is taken from TemplatedItems at the line's index in Items, and its
                // Receive button is found by the name receiveButton inside the POLineTemplate.
                var cell = (ViewCell)((ITemplatedItemsView<Cell>)list).TemplatedItems[lines.Items.ToList().FindIndex(l => l.ModelDescription == "Angle Grinder")];
                ((IButtonController)((POLineTemplate)cell.View).FindByName<Button>("receiveButton")).SendClicked();
            });

            var quantity = await Popup<SelectQuantityPage>();
            // The quantity offered is 2, the same count the order line later shows as received and
            // the receipt holds as items.
            Assert.Equal(2, ((SelectQuantityViewModel)quantity.BindingContext).Quantity);
            await TapButton(quantity, "OK");

            var add = await Ui.Page(p => p is AddItemsPage);
            var items = (AddItemsViewModel)add.BindingContext;
            // One entry is made per unit received, so confirming a quantity of 2 gives two items
            // to fill in.
            await Ui.Until(() => items.Items.Count == 2, "the items to add");
            await Ui.Main(() => Ui.All<ListView>(add).First().SelectedItem = items.Items[0]);
            var info = await Popup<ItemInformationPage>();
            // The barcode goes in the second Entry of the information page, and only the first
            // item is given one.
            await Ui.Main(() => Ui.All<Entry>(info).ElementAt(1).Text = "100010");
            await TapButton(info, "OK");
            await Ui.Until(() => items.Items[0].Barcode == "100010", "the barcode given");
            // The add button is found as the first button that is both visible and enabled, not by
            // its text.
            await Ui.Main(() => ((IButtonController)Ui.All<Button>(add).First(b => b.IsVisible && b.IsEnabled)).SendClicked());

            // Done is only tapped once the receipt records received items and the top modal page
            // is a NavigationPage showing the lines page again.
            await Ui.Until(() => lines.Receipt.ReceivedItems && Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() is NavigationPage n && n.CurrentPage == receive, "back on the order's lines");
            await Ui.Main(() =>
            {
                // Done is a Label in the page's title view that reacts through a tap gesture, not
                // a toolbar item.
                var done = Ui.All<Label>((View)NavigationPage.GetTitleView(receive)).First(l => l.Text == "Done");
                done.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(done);
            });
            var signature = await Ui.Page(p => p is SignaturePage);
            // A single stroke is enough to give the receipt a non-empty signature, which the wait
            // below checks for.
            await Ui.Main(() => Ui.All<ESignaturePad>(signature).First().AddStroke(new[] { new Point(5, 5), new Point(40, 20) }));
            await Ui.TapToolbar(signature, "Done");

            // The signed receipt reaches Store after the page closes, so the test polls Store
            // under its lock until it appears.
            await Ui.Until(() => { lock (Store.Current.Lock) return Store.Current.Receipts.LastOrDefault()?.Signature?.Length > 0; }, "the receipt signed");
            lock (Store.Current.Lock)
            {
                // Both received units count on the line, the barcoded tool sits at the order's
                // destination, and the receipt holds both items, including the one with no
                // barcode.
                var line = Store.Current.PurchaseOrders.First(po => po.Id == Store.OpenOrderId).Lines.First(l => l.Id == Store.GrinderLineId);
                Assert.Equal(2, line.Received);
                var tool = Store.Current.Items.Single(i => i.Barcode == "100010");
                Assert.Equal(Store.MainWarehouseId, tool.AssignedToId);
                Assert.Equal(2, Store.Current.Receipts.Last().Items.Count);
            }
        }
    }
}
