using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using Stubs.Server;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using static GARMEVIO.Tests.MoveTransferTests;

namespace GARMEVIO.Tests
{
    [Collection("app")]
    public class PickTests
    {
        public PickTests(AppFixture app) { }

        // The open pick ticket's drill picked by entering its code, the ticket submitted and
        // signed for; the drill goes to the ticket's job site and its picked line is transferred.
        [Fact]
        public async Task APickedToolGoesToTheTicketsDestination()
        {
            var drill = Store.Id(8, 2);
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            await Ui.Show(() => new NavPage(new PickTicketListingPage()));
            var tickets = await Ui.Page(p => p is PickTicketListingPage);
            var ticket = await Card(tickets, "ItemListingListView", c => c.Id == Store.PickTicketId);
            await Ui.Main(() => Ui.Find<ListView>(tickets, "ItemListingListView").SelectedItem = ticket);

            var models = await Ui.Page(p => p is PickTicketModelListingPage);
            var model = await Card(models, "ItemListingListView", c => c.Id == Store.Id(4, 1));
            await Ui.Main(() => Ui.Find<ListView>(models, "ItemListingListView").SelectedItem = model);

            var pick = await Ui.Page(p => p is PickTicketModelPage);
            var scanBox = Ui.All<EntryClickableImageLayout>(pick).First();
            await Ui.Main(() => { scanBox.Entry.Text = "100002"; scanBox.Entry.SendCompleted(); });
            await Card(pick, null, c => c.SelectedToolItemId == drill);
            // The line, now fully picked, is saved as picked while the app holds its navigation
            // guard (AppInfo.IsNavigationAvailable); a submit before that save ends does nothing.
            var line = await Ui.Main(() => (GARMEVIO.Mobile.Core.ViewModels.PickTicketModelViewModel)pick.BindingContext);
            await Ui.Until(() => line.IsPicked, "the line saved as picked");

            await Ui.TapToolbar(pick, "");
            HeadlessPlatform.Answer((await Ui.Dialog()).Buttons.First(b => b == "Submit Ticket"));
            var confirm = await Ui.Page(p => p is TransferConfirmPage);
            await Card(confirm, null, c => c.Id == drill);
            await Ui.Tap((Button)ByAutomationId(confirm, "TransferConfirm_Transfer"));
            await SignAs("Bea");

            await Ui.Until(() => LastTransfer()?.Request.Lines.Any(l => l.ItemId == drill) == true, "the transfer");
            lock (Store.Current.Lock)
            {
                Assert.Equal(Store.NorthJobId, Store.Current.Items.First(i => i.Id == drill).AssignedToId);
                Assert.True(Store.Current.PickTicket(Store.PickTicketId).Lines.SelectMany(l => l.PickedLines).Single(p => p.ItemId == drill).IsTransferred);
            }
        }
    }
}
