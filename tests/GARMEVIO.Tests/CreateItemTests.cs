/*
 * Drives the create-item wizard through the app's UI on the headless platform and checks the
 * outcome in the shared server store. The helpers each wait for a page that matches a predicate,
 * then change its controls on the main thread, so every step acts only once its screen has
 * appeared. One test walks the whole wizard to Save and then finds the new tool by search. The
 * other opens the last form directly with a number the store already holds and expects a refusal.
 * Both tests store a warehouse-menu session first, and they read the store only under its lock.
 */
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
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
    /// <summary>
    /// Tests in the "app" collection share one AppFixture, and xUnit runs them one at a time, so
    /// they never drive the UI at the same time.
    /// </summary>
    [Collection("app")]
    public class CreateItemTests
    {
        public CreateItemTests(AppFixture app) { }

        /// <summary>Checks the wizard step's option with this text.</summary>
        static async Task Choose(string option)
        {
            // Waiting for a page that shows the option ensures the step has loaded before anything
            // is checked.
            var page = await Ui.Page(p => Ui.All<CustomRadioButton>(p).Any(r => r.Text == option));
            await Ui.Main(() => Ui.All<CustomRadioButton>(page).First(r => r.Text == option).Checked = true);
        }

        /// <summary>Taps the wizard step's "Choose ..." label and picks the row, or creates the name typed.</summary>
        internal static async Task PickStage<TStep>(string row, string create = null)
        {
            var step = await Ui.Page(p => p is TStep);
            // The "Choose ..." label is taken to be the last ELabel on the step that carries a tap
            // recognizer.
            await Ui.TapView(Ui.All<ELabel>(step).Last(l => l.GestureRecognizers.OfType<TapGestureRecognizer>().Any()));
            var listing = await Ui.Page(p => p is CreateToolStageListingPage);
            await Ui.PickCard(listing, row);
            // With no name to create, picking the row finishes the step.
            if (create == null) return;
            await Ui.Main(() =>
            {
                // The name goes into the listing's first Entry, and OK is clicked through
                // IButtonController, the same path a real tap takes.
                Ui.All<Entry>(listing).First().Text = create;
                ((IButtonController)Ui.All<Button>(listing).First(b => b.Text == "OK")).SendClicked();
            });
        }

        /// <summary>Taps a field of the more-info form (LabelSelectorLayout) by its title.</summary>
        static Task TapField(Page page, string title) =>
            Ui.TapView(Ui.All<LabelSelectorLayout>(page).First(f => f.TitleLabelText == title));

        static async Task PickAssignment(Page moreInfo, string stockpoint)
        {
            await TapField(moreInfo, "Assignment");
            await Ui.PickCard(await Ui.Page(p => p is StockpointSearchPage), stockpoint);
            // Waiting for both the bound name and the more-info page to be current again keeps the
            // next tap from landing on the search page.
            await Ui.Until(() => ((CreateToolMoreInfoViewModel)moreInfo.BindingContext).AssignmentName == stockpoint && HeadlessPlatform.CurrentPage == moreInfo, "the assignment");
        }

        // A unique tool of a new manufacturer and model: type, tracking, category, manufacturer,
        // model, description, then the next number and an assignment; the model's page opens and
        // the new tool is found by search.
        [Fact]
        public async Task ANewToolIsCreatedAndFoundBySearch()
        {
            // CREATE NEW ITEM is on the warehouse menu, which the licence check keeps from the
            // stand-in's users: the master page shows the page that menu entry opens.
            await Ui.StoreSession(Store.DemoUserId, MenuType.Warehouse);
            var master = await Ui.LaunchToMaster();
            await Ui.Main(() => master.Detail = new NavPage(new CreateToolTypePage(NewItemPageType.ItemType)));
            await Choose("Tools & Equipment");
            await Choose("Track by Unique ID");
            await PickStage<CreateToolCategoryPage>("Power Tools");
            await PickStage<CreateToolManufacturerPage>("< Create New Manufacturer >", "Boltworks");
            await PickStage<CreateToolModelPage>("< Create New Model >", "BW-20");
            await PickStage<CreateToolDescriptionPage>("Hammer Drill");
            // The dialog is answered before the assertion, so it is dismissed even when the title
            // differs.
            var almost = await Ui.Dialog();
            HeadlessPlatform.Answer(almost.Buttons[0]);
            Assert.Equal("Almost there...", almost.Title);

            var moreInfo = await Ui.Page(p => p is CreateToolMoreInfoPage);
            var form = (CreateToolMoreInfoViewModel)moreInfo.BindingContext;
            // The form fills in the next free number on its own, and that number is kept to find
            // the tool in the store and in search.
            var number = form.ToolNumber;
            Assert.False(string.IsNullOrEmpty(number));
            await PickAssignment(moreInfo, "Main Warehouse");
            await Ui.TapToolbar(moreInfo, "Save");
            await Ui.Page(p => p is ModelDetailPage);

            System.Guid itemId;
            lock (Store.Current.Lock)
            {
                // Single also fails if the save created more than one item with this number.
                var item = Store.Current.Items.Single(i => i.Number == number);
                itemId = item.Id;
                var model = Store.Current.Model(item.ModelId);
                Assert.Equal(("BW-20", "Boltworks", "Power Tools", "Hammer Drill", Store.MainWarehouseId),
                    (model.Model, model.Manufacturer, model.Category, model.Description, item.AssignedToId));
            }

            var home = await Ui.Show(() => new NavPage(new HomeSearchPage()));
            await Ui.Main(() => Ui.Find<EFloatingButton>(home, "SearchFAB").Clicked(null, null));
            var search = await Ui.Page(p => p is SuggestionResultPage);
            await Ui.Main(() => Ui.Find<SearchBar>(search, "SearchBar").Text = number);
            var list = Ui.Find<ListView>(search, "ItemListingListView");
            // ItemsSource is null until results load, and a grouped list yields groups of cards,
            // so null becomes empty and groups are flattened before the match.
            await Ui.Until(() => ((IEnumerable)list.ItemsSource ?? new object[0]).Cast<object>()
                .SelectMany(o => o is IEnumerable group ? group.Cast<object>() : new[] { o }).OfType<CardViewCellModel>()
                .Any(c => c.Id == itemId && c.Title == "Hammer Drill"), "the new tool found");
        }

        // A tool number already in use is refused before anything is created.
        [Fact]
        public async Task ANumberInUseIsRefused()
        {
            await Ui.StoreSession(Store.DemoUserId, MenuType.Warehouse);
            // Ui.Main returns a task of the validation task, so the first await yields
            // ValidateSession's task and the second waits for it to finish.
            await await Ui.Main(() => new UserService().ValidateSession());
            var nav = await Ui.Show(() => new NavPage(new CreateToolMoreInfoPage(ItemTracking.UniqueItem, Store.Id(4, 1))));
            var moreInfo = await Ui.Main(() => ((NavigationPage)nav).RootPage);
            await TapField(moreInfo, "Tool Number");
            // Tapping the field opens a prompt, and the number is typed into it.
            await Ui.AnswerPrompt("DRL-001");
            await Ui.Until(() => ((CreateToolMoreInfoViewModel)moreInfo.BindingContext).ToolNumber == "DRL-001", "the number typed");
            await PickAssignment(moreInfo, "Main Warehouse");
            await Ui.TapToolbar(moreInfo, "Save");

            var dialog = await Ui.Dialog();
            HeadlessPlatform.Answer(dialog.Buttons[0]);
            Assert.Equal(("Duplicate Number", "DRL-001 is already in used"), (dialog.Title, dialog.Message));
            // One match means the existing item is still the only holder of the number, so the
            // refused save added nothing.
            lock (Store.Current.Lock)
                Assert.Single(Store.Current.Items, i => i.Number == "DRL-001");
        }
    }
}
