using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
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

        /// <summary>The cards a list of the page shows once it has at least one that fits.</summary>
        internal static async Task<CardViewCellModel> Card(Page page, string listId, Func<CardViewCellModel, bool> fits)
        {
            CardViewCellModel card = null;
            await Ui.Until(() => (card = Cards(Ui.Find<ListView>(page, listId)).FirstOrDefault(fits)) != null, "a card on " + page.GetType().Name);
            return card;
        }

        internal static CardViewCellModel[] Cards(ListView list) =>
            ((IEnumerable)list?.ItemsSource ?? new object[0]).Cast<object>()
                .SelectMany(o => o is IEnumerable group ? group.Cast<object>() : new[] { o }).OfType<CardViewCellModel>().ToArray();

        /// <summary>Chooses the entity of the search page opened by tapping the row.</summary>
        static async Task Choose<TSearch>(View row, string title) where TSearch : Page
        {
            await Ui.TapView(row);
            var search = await Ui.Page(p => p is TSearch);
            var card = await Card(search, "ItemListingListView", c => c.Title == title);
            await Ui.Main(() => Ui.Find<ListView>(search, "ItemListingListView").SelectedItem = card);
            await Ui.Page(p => !(p is TSearch));
        }

        static Guid HolderOf(Guid itemId)
        {
            lock (Store.Current.Lock)
                return Store.Current.Items.First(i => i.Id == itemId).AssignedToId;
        }

        // J13: a move ticket from the warehouse to the north job site, its tool entered in the scan
        // box, submitted from the menu.
        [Fact]
        public async Task AMovedToolIsAtTheNewLocation()
        {
            var drill = Store.Id(8, 1);
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            await Ui.Show(() => new NavPage(new MovePage()));
            var move = await Ui.Page(p => p is MovePage);
            var from = Ui.Find<MultipleLabelLayout>(move, "FromEntry");
            await Ui.TapView(from); // the first tap opens the header
            await Choose<LocationSearchPage>(from, "Main Warehouse");
            await Choose<LocationSearchPage>(Ui.Find<MultipleLabelLayout>(move, "ToEntry"), "North Job Site");
            var viewModel = await Ui.Main(() => (MoveViewModel)move.BindingContext);
            await Ui.Until(() => viewModel.SelectedToName == "North Job Site", "the destination");

            await Ui.Main(() => ((IButtonController)Ui.Find<Button>(move, "DoneButton")).SendClicked());
            var scanBox = Ui.All<EntryClickableImageLayout>(move).First();
            await Ui.Main(() => { scanBox.Entry.Text = "100001"; scanBox.Entry.SendCompleted(); });
            await Ui.Until(() => viewModel.CanSubmit, "the tool on the ticket");

            await Ui.TapToolbar(move, "");
            HeadlessPlatform.Answer((await Ui.Dialog()).Buttons.First(b => b == "Submit Ticket"));
            await Ui.Until(() => !viewModel.CanClear, "the ticket submitted and cleared");
            Assert.Equal(Store.NorthJobId, HolderOf(drill));
        }
    }
}
