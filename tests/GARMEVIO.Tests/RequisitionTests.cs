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
    public class RequisitionTests
    {
        public RequisitionTests(AppFixture app) { }

        // J17: + opens a draft from the user's stockpoint; its For location, Next, an item typed into
        // the scan box and Save Draft store the requisition, and the list then shows it.
        [Fact]
        public async Task ANewRequisitionIsSavedAsADraftAndListed()
        {
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            var listing = await Ui.Show(() => new RequisitionsListingPage());
            var listingVm = await Ui.Main(() => (RequisitionsListingViewModel)listing.BindingContext);
            await Ui.TapView(Ui.Find<View>(listing, "FloatingButton"));

            var header = (DraftRequisitionPage)await Ui.Page(p => p is DraftRequisitionPage);
            var draft = await Ui.Main(() => (DraftRequisitionViewModel)header.BindingContext);
            await Ui.Until(() => draft.SubmitTo == "Main Warehouse", "the default from location");
            // What the Requesting For location search hands the page when the user picks a location.
            await await Ui.Main(() => draft.UpdateRequestFor(new ItemSelectedEventArgs { Id = Store.NorthJobId, Name = "North Job Site", Value = "L" }));
            await Ui.Tap(Ui.All<Button>(header).First(b => b.Text == "Next"));

            var details = await Ui.Page(p => p is DraftRequisitionDetailsPage);
            var scanBox = Ui.All<EntryClickableImageLayout>(details).First().Entry;
            await Ui.Type(scanBox, "100001");
            await Ui.Main(() => scanBox.SendCompleted());
            await Ui.Until(() => draft.TicketItemList.Count == 1, "the scanned drill on the ticket");

            await Ui.Main(() => ((IMenuItemController)details.ToolbarItems.First()).Activate());
            HeadlessPlatform.Answer((await Ui.Dialog()).Buttons.First(b => b == "Save Draft"));

            await Ui.Until(() => listingVm.Items.Any(i => i.Title == "North Job Site"), "the saved draft in the list");
            lock (Store.Current.Lock)
            {
                var saved = Store.Current.Requisitions.Single(r => r.Header.DeliverToEntityId == Store.NorthJobId && !r.Header.IsRequisitionRequest);
                Assert.Equal("Draft", saved.Header.Status);
                Assert.Equal(Store.MainWarehouseId, saved.Header.DeliverFromEntityId);
                Assert.Equal(Store.Id(4, 1), saved.Items.Single().ModelId);
            }
        }
    }
}
