/*
 * A UI test for returns that signs in, creates a return through the draft pages on the headless
 * platform, submits it and checks the stub store and the listing. Item holders and ladder
 * quantities are read from the shared Store.Current under its lock, before and after submitting.
 */
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels;
using Stubs.Server;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace GARMEVIO.Tests
{
    [Collection("app")]
    public class ReturnTests
    {
        /// <summary>
        /// xunit injects the collection's shared fixture.
        /// </summary>
        public ReturnTests(AppFixture app) { }

        // + opens a new return; from the North Job Site to the Main Warehouse, the grinder (by its
        // barcode) and the ladder there (by its model's number) typed into the scan box and Submit
        // move them back to the warehouse, and the Submitted tab lists the return.
        [Fact]
        public async Task ASubmittedReturnMovesItsItemsBackAndIsListed()
        {
            // Sums the quantities of every item of model Store.Id(4, 3) held at one holder, since
            // one ladder record can carry a quantity above one.
            int Ladders(System.Guid at)
            {
                lock (Store.Current.Lock)
                    return Store.Current.Items.Where(i => i.ModelId == Store.Id(4, 3) && i.AssignedToId == at).Sum(i => i.Quantity);
            }
            // Baselines are taken before the return; if north held 4 and main 2, the check below
            // expects 3 and 3.
            var (northBefore, mainBefore) = (Ladders(Store.NorthJobId), Ladders(Store.MainWarehouseId));
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            // ValidateSession runs on the main thread; the double await also waits for the session
            // check it starts.
            await await Ui.Main(() => new UserService().ValidateSession());
            var listing = await Ui.Show(() => new ReturnsListingPage());
            var listingVm = await Ui.Main(() => (ReturnsListingViewModel)listing.BindingContext);
            await Ui.TapView(Ui.Find<View>(listing, "FloatingButton"));

            var header = (DraftReturnPage)await Ui.Page(p => p is DraftReturnPage);
            var draft = await Ui.Main(() => (DraftReturnViewModel)header.BindingContext);
            // What the two location searches hand the page when the user picks the locations.
            await Ui.Main(() =>
            {
                // Both updates run in one main-thread call, so the page sees From and To set
                // before Next is tapped.
                draft.UpdateReturnFrom(new ItemSelectedEventArgs { Id = Store.NorthJobId, Name = "North Job Site", Value = "L" });
                draft.UpdateReturnTo(new ItemSelectedEventArgs { Id = Store.MainWarehouseId, Name = "Main Warehouse", Value = "L" });
            });
            await Ui.Tap(Ui.All<Button>(header).First(b => b.Text == "Next"));

            var details = await Ui.Page(p => p is DraftReturnDetailsPage);
            var scanBox = Ui.All<EntryClickableImageLayout>(details).First().Entry;
            await Ui.Type(scanBox, "100003");
            await Ui.Main(() => scanBox.SendCompleted());
            await Ui.Until(() => draft.TicketItemList.Count == 1, "the scanned grinder on the return");
            // The ladder is entered by its model number, not an item barcode; the count must then
            // reach 2.
            await Ui.Type(scanBox, "M-LAD");
            await Ui.Main(() => scanBox.SendCompleted());
            await Ui.Until(() => draft.TicketItemList.Count == 2, "the scanned ladder on the return");

            await Ui.Main(() => ((IMenuItemController)details.ToolbarItems.First()).Activate());
            var sheet = await Ui.Dialog();
            HeadlessPlatform.Answer("Submit");
            // Waiting until the sheet closes keeps the next Ui.Dialog from returning the sheet.
            await Ui.Until(() => HeadlessPlatform.OpenDialog != sheet, "the action sheet closed");
            var done = await Ui.Dialog();
            HeadlessPlatform.Answer(done.Buttons[0]);
            Assert.Equal("Success, Return Submitted", done.Title + done.Message);

            lock (Store.Current.Lock)
                Assert.Equal(Store.MainWarehouseId, Store.Current.Items.Single(i => i.Id == Store.Id(8, 3)).AssignedToId);
            // Exactly one ladder moves from the north job site to the warehouse.
            Assert.Equal((northBefore - 1, mainBefore + 1), (Ladders(Store.NorthJobId), Ladders(Store.MainWarehouseId)));
            await Ui.Page(p => p is ReturnsListingPage);
            // Segment 1 is the Submitted tab; a return shows there titled with its To location.
            await Ui.Main(() => Ui.All<ESegmentControl>(listing).First().SelectedSegment = 1);
            await Ui.Until(() => listingVm.Items.Any(i => i.Title == "Main Warehouse"), "the submitted return in the list");
        }
    }
}
