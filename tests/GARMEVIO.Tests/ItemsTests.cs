using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Pages.Tools;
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

        // J9: search from the search home, pick a description and see the items of it.
        [Fact]
        public async Task SearchingADescriptionListsItsItems()
        {
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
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

        /// <summary>Opens an item's detail page and chooses one of its actions (the toolbar's action sheet).</summary>
        static async Task<Page> ItemAction(System.Guid itemId, ItemType type, string action)
        {
            var page = await Ui.Show(() => new NavPage(new ItemDetailPage(itemId, type)));
            var detail = await Ui.Main(() => ((NavigationPage)page).RootPage);
            await Ui.Until(() => detail.ToolbarItems.Any(i => i.AutomationId == "MoreToolbarIcon"), "the actions");
            await Ui.Main(() => ((IMenuItemController)detail.ToolbarItems.First(i => i.AutomationId == "MoreToolbarIcon")).Activate());
            HeadlessPlatform.Answer((await Ui.Dialog()).Buttons.First(b => b == action));
            return detail;
        }

        // J10: edit an item and change its status; the server holds the new status.
        [Fact]
        public async Task ChangingAnItemsStatusIsSaved()
        {
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            var drill = Store.Id(8, 2);
            var detail = await ItemAction(drill, ItemType.UniqueItem, "Edit Item");
            await Ui.Until(() => ((ItemDetailViewModel)detail.BindingContext).IsEditing, "edit mode");
            await Ui.Main(() =>
            {
                var list = Ui.All<ListView>(detail).First();
                list.SelectedItem = ((ItemDetailViewModel)detail.BindingContext).Sections.SelectMany(s => s)
                    .OfType<FormRowViewCellModel>().First(r => r.ItemCellType == ItemDetailCellType.Status);
            });

            var statuses = await Ui.Page(p => p is StatusListingPage);
            var list = Ui.All<ListView>(statuses).First();
            await Ui.Until(() => ((IEnumerable)list.ItemsSource).Cast<CardViewCellModel>().Any(c => c.Title == "Needs Repair"), "statuses");
            await Ui.Main(() => list.SelectedItem = ((IEnumerable)list.ItemsSource).Cast<CardViewCellModel>().First(c => c.Title == "Needs Repair"));

            await Ui.Until(() => { lock (Store.Current.Lock) return Store.Current.Items.First(i => i.Id == drill).StatusCodeId == Store.Id(5, 2); }, "the status saved");
            await Ui.Page(p => p == detail);
        }
    }
}
