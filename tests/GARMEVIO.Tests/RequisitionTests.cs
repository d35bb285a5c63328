/*
 * UI tests for requisitions that drive the real pages on a headless Xamarin.Forms platform against
 * the stub server's in-memory store. Each test signs in, shows a page, acts through taps, selected
 * items, toolbar activations and answers to dialogs recorded by HeadlessPlatform, and polls with
 * Ui.Until before it asserts. NewDraft and OpenSubmitted carry the shared setup: a one-item draft
 * on its details page, or the seeded submitted requisition opened from the list. Store.Current is
 * shared across the collection, so every read or change of it takes Store.Current.Lock, and the
 * submit test removes the records it seeds.
 */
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
    /// <summary>
    /// Tests in one xunit collection never run in parallel with each other and share the single
    /// AppFixture instance.
    /// </summary>
    [Collection("app")]
    public class RequisitionTests
    {
        /// <summary>
        /// xunit injects the collection's fixture here; taking it is what ties this class to the
        /// shared app.
        /// </summary>
        public RequisitionTests(AppFixture app) { }

        // + opens a draft from the user's stockpoint; its For location, Next, an item typed into
        // the scan box and Save Draft store the requisition, and the list then shows it.
        [Fact]
        public async Task ANewRequisitionIsSavedAsADraftAndListed()
        {
            // NewDraft returns once the scanned item is on the ticket; the first toolbar item then
            // raises a dialog, answered with Save Draft.
            var (_, listingVm, details) = await NewDraft(Store.NorthJobId, "North Job Site");
            await Ui.Main(() => ((IMenuItemController)details.ToolbarItems.First()).Activate());
            HeadlessPlatform.Answer((await Ui.Dialog()).Buttons.First(b => b == "Save Draft"));

            // The list view model is polled first, so the store checks below run only after the
            // draft shows in the list.
            await Ui.Until(() => listingVm.Items.Any(i => i.Title == "North Job Site"), "the saved draft in the list");
            lock (Store.Current.Lock)
            {
                // Requisition requests are filtered out; Single throws if the shared store holds
                // any other such requisition delivering to the north job site.
                var saved = Store.Current.Requisitions.Single(r => r.Header.DeliverToEntityId == Store.NorthJobId && !r.Header.IsRequisitionRequest);
                Assert.Equal("Draft", saved.Header.Status);
                // Main Warehouse is the From stockpoint NewDraft waited to see as the default.
                Assert.Equal(Store.MainWarehouseId, saved.Header.DeliverFromEntityId);
                Assert.Equal(Store.Id(4, 1), saved.Items.Single().ModelId);
            }
        }
        /// <summary>
        /// From the list, + opens a draft from the user's stockpoint; its For location, Next and the drill
        /// typed into the scan box give the details page with one item.
        /// </summary>
        static async Task<(Page, RequisitionsListingViewModel, Page)> NewDraft(System.Guid forId, string forName)
        {
            // NewDraft needs a signed-in Field session before the listing is shown.
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            var listing = await Ui.Show(() => new RequisitionsListingPage());
            var listingVm = await Ui.Main(() => (RequisitionsListingViewModel)listing.BindingContext);
            await Ui.TapView(Ui.Find<View>(listing, "FloatingButton"));

            var header = (DraftRequisitionPage)await Ui.Page(p => p is DraftRequisitionPage);
            var draft = await Ui.Main(() => (DraftRequisitionViewModel)header.BindingContext);
            // The default From location is awaited before For is set, so the draft carries both.
            await Ui.Until(() => draft.SubmitTo == "Main Warehouse", "the default from location");
            // What the Requesting For location search hands the page when the user picks a location.
            await await Ui.Main(() => draft.UpdateRequestFor(new ItemSelectedEventArgs { Id = forId, Name = forName, Value = "L" }));
            await Ui.Tap(Ui.All<Button>(header).First(b => b.Text == "Next"));

            var details = await Ui.Page(p => p is DraftRequisitionDetailsPage);
            var scanBox = Ui.All<EntryClickableImageLayout>(details).First().Entry;
            // Ui.Type enters the code and SendCompleted raises the Completed event that starts the
            // item lookup.
            await Ui.Type(scanBox, "100001");
            await Ui.Main(() => scanBox.SendCompleted());
            // Returning only after the count reaches 1 keeps callers from saving or submitting
            // before the item is added.
            await Ui.Until(() => draft.TicketItemList.Count == 1, "the scanned drill on the ticket");
            return (listing, listingVm, details);
        }

        // A new requisition's Submit saves it as Submitted; the list then shows it under Submitted
        // once, when fifty drafts fill the list's first page.
        [Fact]
        public async Task ANewRequisitionIsSubmittedAndListedAsSubmitted()
        {
            // Fifty drafts numbered 500 to 549, all by the demo user and titled Drafts, with no
            // For location id.
            var drafts = Enumerable.Range(500, 50).Select(n => new Requisition { CreatedById = Store.DemoUserId, Header = new GARMEVIO.Mobile.Shared.Dto.RequisitionDto
                { Id = System.Guid.NewGuid(), Number = n.ToString(), Status = "Draft", DeliverToEntityName = "Drafts" } }).ToList();
            lock (Store.Current.Lock)
                Store.Current.Requisitions.AddRange(drafts);
            // The finally block drops the seeded drafts even when an assertion fails, so later
            // tests in the shared store do not see them.
            try { await SubmittedAndListed(); }
            finally { lock (Store.Current.Lock) Store.Current.Requisitions.RemoveAll(drafts.Contains); }
        }

        async Task SubmittedAndListed()
        {
            // Yard Stock as the For location keeps this requisition apart from the north job site
            // draft saved by the other test.
            var (listing, listingVm, details) = await NewDraft(Store.YardStockId, "Yard Stock");
            await Ui.Main(() => ((IMenuItemController)details.ToolbarItems.First()).Activate());
            var sheet = await Ui.Dialog();
            HeadlessPlatform.Answer("Submit");
            // Waiting until the sheet is no longer the open dialog keeps the next Ui.Dialog from
            // picking up the sheet again.
            await Ui.Until(() => HeadlessPlatform.OpenDialog != sheet, "the action sheet closed");
            var done = await Ui.Dialog();
            // The alert is answered with its first button before the title check, so a failing
            // assertion does not leave it open.
            HeadlessPlatform.Answer(done.Buttons[0]);
            Assert.Equal("Success, Requisition Submitted", done.Title);
            lock (Store.Current.Lock)
                Assert.Equal("Submitted", Store.Current.Requisitions.Single(r => r.Header.DeliverToEntityId == Store.YardStockId).Header.Status);

            await Ui.Until(() => !listingVm.IsLoading, "the requisitions");
            // Segment 1 is the list's Submitted tab.
            await Ui.Main(() => Ui.All<GARMEVIO.Mobile.Core.Controls.Segment.ESegmentControl>(listing).First().SelectedSegment = 1);
            await Ui.Until(() => listingVm.Items.Any(i => i.Title == "Yard Stock"), "the submitted requisition under Submitted");
            // Loading is awaited again after the row appears, so Assert.Single checks the settled
            // list: the row must be listed exactly once.
            await Ui.Until(() => !listingVm.IsLoading, "the requisitions");
            // Items is read on the main thread and copied to a list there before it is counted.
            Assert.Single(await Ui.Main(() => listingVm.Items.Where(i => i.Title == "Yard Stock").ToList()));
        }

        // Delete Draft on a listed draft, once discarded, deletes it on the server and drops its row.
        [Fact]
        public async Task ADraftIsDeletedFromTheList()
        {
            // A fresh id keeps FindRequisition from matching any other record; Number 90 is what
            // the row shows as LeftText.
            var id = System.Guid.NewGuid();
            lock (Store.Current.Lock)
                Store.Current.Requisitions.Add(new Requisition { CreatedById = Store.DemoUserId, Header = new GARMEVIO.Mobile.Shared.Dto.RequisitionDto
                    { Id = id, Number = "90", Status = "Draft", DeliverToEntityId = Store.SouthJobId, DeliverToEntityName = "South Job Site" } });
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            var listing = await Ui.Show(() => new RequisitionsListingPage());
            var listingVm = await Ui.Main(() => (RequisitionsListingViewModel)listing.BindingContext);
            await Ui.Until(() => listingVm.Items.Any(i => i.LeftText == "90"), "the draft in the list");
            // Selecting the row opens an action sheet instead of a page.
            await Ui.Main(() => Ui.All<ListView>(listing).First().SelectedItem = listingVm.Items.First(i => i.LeftText == "90"));
            var sheet = await Ui.Dialog();
            HeadlessPlatform.Answer("Delete Draft");
            await Ui.Until(() => HeadlessPlatform.OpenDialog != sheet, "the action sheet closed");
            // Delete Draft is followed by a confirmation dialog, answered with Discard.
            HeadlessPlatform.Answer((await Ui.Dialog()).Buttons.First(b => b == "Discard"));

            await Ui.Until(() => !listingVm.Items.Any(i => i.LeftText == "90"), "the draft gone from the list");
            // Reached only after the row is gone from the list; FindRequisition must then return
            // null.
            lock (Store.Current.Lock)
                Assert.Null(Store.Current.FindRequisition(id));
        }

        /// <summary>Opens the seeded submitted requisition from the list's Submitted tab.</summary>
        static async Task<(RequisitionTicketDetailPage, RequisitionsTicketViewModel)> OpenSubmitted()
        {
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            // ValidateSession runs on the main thread; the double await also waits for the session
            // check it starts.
            await await Ui.Main(() => new GARMEVIO.Mobile.Core.Services.UserService().ValidateSession());
            // The list stands in the master page's navigation, as the menu opens it.
            var listing = ((NavigationPage)await Ui.Show(() => new NavigationPage(new RequisitionsListingPage()))).RootPage;
            var listingVm = await Ui.Main(() => (RequisitionsListingViewModel)listing.BindingContext);
            // Loading is awaited before the tab switch.
            await Ui.Until(() => !listingVm.IsLoading, "the requisitions");
            await Ui.Main(() => Ui.All<GARMEVIO.Mobile.Core.Controls.Segment.ESegmentControl>(listing).First().SelectedSegment = 1);
            // The seeded submitted requisition is listed under Submitted with LeftText 2.
            await Ui.Until(() => listingVm.Items.Any(i => i.LeftText == "2"), "the submitted requisition in the list");
            await Ui.Main(() => Ui.All<ListView>(listing).First().SelectedItem = listingVm.Items.First(i => i.LeftText == "2"));
            var detail = (RequisitionTicketDetailPage)await Ui.Page(p => p is RequisitionTicketDetailPage);
            var vm = await Ui.Main(() => (RequisitionsTicketViewModel)detail.BindingContext);
            // Both the single item and the employee list are loaded before the detail page is
            // handed back.
            await Ui.Until(() => vm.Items.Count == 1 && vm.Employees != null, "the requisition's items");
            return (detail, vm);
        }

        // A submitted requisition shows its parties and items; its note edited, a comment made
        // on its header and Submit Changes save it (PUT) with the note and post the comment on the requisition.
        [Fact]
        public async Task ASubmittedRequisitionIsViewedAndEdited()
        {
            var (detail, vm) = await OpenSubmitted();
            Assert.Equal("South Job Site", vm.RequestFor);
            // The first view on the detail page with a tap gesture opens the edit page.
            await Ui.TapView(Ui.All<View>(detail).First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any()));
            var edit = await Ui.Page(p => p is EditRequisitionPage);
            // The editor holding Week two is the note; the Comment editor is found by its x:Name.
            await Ui.Main(() => Ui.All<Editor>(edit).First(e => e.Text == "Week two").Text = "Week two, gate 3");
            await Ui.Main(() => edit.FindByName<Editor>("Comment").Text = "Please bring a spare disc");
            await Ui.TapToolbar(edit, "Actions");
            var sheet = await Ui.Dialog();
            HeadlessPlatform.Answer("Submit Changes");
            await Ui.Until(() => HeadlessPlatform.OpenDialog != sheet, "the action sheet closed");
            var done = await Ui.Dialog();
            HeadlessPlatform.Answer(done.Buttons[0]);
            // Title and message are joined with no separator, so the expected text may span both.
            Assert.Equal("Success, Requisition Saved", done.Title + done.Message);
            lock (Store.Current.Lock)
            {
                Assert.Equal("Submitted", Store.Current.FindRequisition(Store.SeededRequisitionId).Header.Status);
                Assert.Equal("Week two, gate 3", Store.Current.FindRequisition(Store.SeededRequisitionId).Header.Note);
                // The comment is stored as a message with the requisition's id as RecordId.
                Assert.Contains(Store.Current.Messages, m => m.RecordId == Store.SeededRequisitionId && m.Message == "Please bring a spare disc");
            }
        }

        // A message posted from the requisition's collaboration page is then shown there.
        [Fact]
        public async Task AMessageIsPostedOnARequisition()
        {
            var (detail, vm) = await OpenSubmitted();
            // The detail page's first toolbar item opens the collaboration page.
            await Ui.Main(() => ((IMenuItemController)detail.ToolbarItems.First()).Activate());
            var page = await Ui.Page(p => p is RequisitionCollaborationPage);
            await Ui.Main(() => Ui.All<Editor>(page).First().Text = "Ready on Monday?");
            await Ui.TapToolbar(page, "Submit");
            var posted = await Ui.Dialog();
            HeadlessPlatform.Answer(posted.Buttons[0]);
            Assert.Equal("Collaboration posted", posted.Title);
            // Demo, Dana is the author name the demo user's message must show under.
            await Ui.Until(() => vm.CollaborationMessages.Any(m => m.CollaborationMessage == "Ready on Monday?" && m.AuthorName == "Demo, Dana"), "the message on the page");
        }
    }
}
