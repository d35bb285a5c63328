/*
 * Two end-to-end tests run the app's add-request and add-usage forms through the Ui helpers. The
 * helpers do their work on the main thread and wait up to Ui.Patience for each step. Each test
 * stores a demo session and shows the list page in a navigation page. It waits for seeded rows,
 * taps the floating "+" button, fills the form, submits and answers the success dialog. It then
 * checks the stub server's Store under its lock and the rows of the list page shown afterwards.
 * Row and EnterCode find form rows by AutomationId and type an item code into the first Entry.
 */
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.Pages.BrowseServiceRequest;
using GARMEVIO.Mobile.Core.Pages.EquipmentUsageLog;
using GARMEVIO.Mobile.Core.Pages.Service;
using GARMEVIO.Mobile.Core.ViewModels.EquipmentUsageLog;
using GARMEVIO.Mobile.Core.ViewModels.Service;
using GARMEVIO.Mobile.Core.ViewModels.ServiceRequest;
using Stubs.Server;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace GARMEVIO.Tests
{
    /// <summary>
    /// Tests in the "app" collection share one AppFixture, and xUnit does not run them in parallel
    /// with each other.
    /// </summary>
    [Collection("app")]
    public class ServiceRequestTests
    {
        /// <summary>
        /// Taking the fixture makes xUnit supply the shared app before these tests run; nothing is
        /// kept from it.
        /// </summary>
        public ServiceRequestTests(AppFixture app) { }

        /// <summary>A form row (MultipleLabelLayout) of the page by its AutomationId.</summary>
        static MultipleLabelLayout Row(Page page, string automationId) =>
            Ui.All<MultipleLabelLayout>(page).First(r => r.AutomationId == automationId);

        /// <summary>Types a code into the page's "Enter or Scan Items" box and presses enter.</summary>
        static Task EnterCode(Page page, string code) =>
            Ui.Main(() => { var entry = Ui.All<Entry>(page).First(); entry.Text = code; entry.SendCompleted(); });

        // From the list of requests, "+" opens a new request: an item by its code, a photo
        // of it (taken while another navigation on the main thread still runs), the service and
        // urgency picked from their lists; once submitted it is listed as pending.
        [Fact]
        public async Task ASubmittedServiceRequestIsListedAsPending()
        {
            // The session is stored before the page is created, so the list loads as the demo
            // user.
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            var nav = await Ui.Show(() => new NavPage(new ServiceRequestPage()));
            var list = await Ui.Main(() => ((NavigationPage)nav).RootPage);
            // Waiting for seeded request 1001 shows the list has loaded before "+" is tapped.
            await Ui.Until(() => ((ServiceRequestViewModel)list.BindingContext).Items.Any(r => r.RequestNumber == 1001), "the pending requests");
            await Ui.TapView(Ui.Find<EFloatingButton>(list, "FloatingButton"));

            var add = await Ui.Page(p => p is AddServiceRequestPage);
            var form = (AddServiceRequestViewModel)add.BindingContext;
            await EnterCode(add, "100003");
            await Ui.Until(() => form.SelectedItemId == Store.Id(8, 3), "the item entered");
            // The photo is fed to the media plugin before the attachment button is tapped, so
            // "Take Photo" returns these bytes.
            Plugin.Media.CrossMedia.FeedPhoto(new byte[] { 0xFF, 0xD8, 1, 2, 0xFF, 0xD9 });
            await Ui.Tap(Ui.Find<Button>(add, "AttachmentButton"));
            await Ui.HoldNavigationForTwoSeconds();
            HeadlessPlatform.Answer("Take Photo");
            await Ui.AnswerPrompt("Worn brushes");
            // Each wait also requires the form to be back on top, so the next tap reaches the form
            // and not a closing page.
            await Ui.Until(() => form.AttachemntItems.Any(a => a.Title == "Worn brushes") && HeadlessPlatform.CurrentPage == add, "the photo attached");
            await Ui.TapView(Row(add, "AddService_Requested"));
            await Ui.PickCard(await Ui.Page(p => p is ServiceRequestKVPListSelectionPage), "Repair");
            await Ui.Until(() => form.SelectedServiceName == "Repair" && HeadlessPlatform.CurrentPage == add, "the service");
            await Ui.TapView(Row(add, "AddService_Urgency"));
            await Ui.PickCard(await Ui.Page(p => p is ServiceRequestPrioritySelection), "High");
            await Ui.Until(() => form.SelectedUrgencyName == "High" && HeadlessPlatform.CurrentPage == add, "the urgency");

            await Ui.Tap(Ui.Find<Button>(add, "Submit"));
            var dialog = await Ui.Dialog();
            // The dialog is answered before its message is asserted, so it is closed even if the
            // assertion fails.
            HeadlessPlatform.Answer(dialog.Buttons[0]);
            Assert.Equal("Service Request Created Successfully.", dialog.Message);

            // Submitting leads to a new ServiceRequestPage instance; the first list page is
            // excluded so its old rows are not read.
            var listed = await Ui.Page(p => p is ServiceRequestPage && p != list);
            var rows = ((ServiceRequestViewModel)listed.BindingContext).Items;
            await Ui.Until(() => rows.Any(r => r.ItemDescription == "GRD-001 Angle Grinder" && r.ServiceRequestedDescription == "Repair"), "the new request listed");
            // The Store is read under its lock. The saved request must carry the entered item,
            // priority level 3 and the pending status.
            lock (Store.Current.Lock)
                Assert.Contains(Store.Current.ServiceRequests, r => r.ItemId == Store.Id(8, 3) && r.PriorityLevelId == 3 && r.StatusId == Store.RequestPending);
        }

        // "+" on the usage list logs hours of an item entered by its code, charged to a cost
        // center picked from the list, its times picked before its dates; the entry is saved with
        // the times shown and then listed.
        [Fact]
        public async Task ALoggedEquipmentUsageIsListed()
        {
            await Ui.StoreSession(Store.DemoUserId, MenuType.Field);
            var nav = await Ui.Show(() => new NavPage(new EquipmentUsageLogPage()));
            var list = await Ui.Main(() => ((NavigationPage)nav).RootPage);
            await Ui.Until(() => ((EquipmentUsageLogListViewModel)list.BindingContext).Items.Any(u => u.ItemNumber == "DRL-001"), "the usage list");
            await Ui.TapView(Ui.All<EFloatingButton>(list).First());

            var add = await Ui.Page(p => p is AddEquipmentUsageLogPage);
            var form = (AddEquipmentUsageLogViewModel)add.BindingContext;
            await EnterCode(add, "100004");
            await Ui.Until(() => form.SelectedItemId == Store.Id(8, 4), "the item entered");
            await Ui.TapView(Row(add, "AddEquipmetUsage_CostCenter"));
            await Ui.PickCard(await Ui.Page(p => p is CostCenterListingPage), "North Project");
            await Ui.Until(() => form.CostCenterId == Store.Id(9, 1) && HeadlessPlatform.CurrentPage == add, "the cost center");
            await Ui.TapView(Row(add, "AddEquipmetUsage_HoursUsed"));
            await Ui.AnswerPrompt("2.5");
            await Ui.Until(() => form.HoursUsed == 2.5m && HeadlessPlatform.CurrentPage == add, "the hours");
            // As the pickers set them: first the times, then only the dates.
            var start = Ui.Find<LabelDateTimePickerLayout>(add, "startDate").DatePicker;
            var end = Ui.Find<LabelDateTimePickerLayout>(add, "endDate").DatePicker;
            // The date part of the day before today, used for both pickers.
            var day = System.DateTime.Now.Date.AddDays(-1);
            // The time pickers are set before the date pickers. With the times 07:00 and 10:30,
            // the texts must read that day's date followed by "07:00 AM" and "10:30 AM".
            await Ui.Main(() => { start._timePicker.Time = new System.TimeSpan(7, 0, 0); end._timePicker.Time = new System.TimeSpan(10, 30, 0); });
            await Ui.Main(() => { start._datePicker.Date = day; end._datePicker.Date = day; });
            Assert.Equal((day.ToString("MM/dd/yyyy") + " 07:00 AM", day.ToString("MM/dd/yyyy") + " 10:30 AM"), (start.Text, end.Text));

            await Ui.Tap(Ui.Find<Button>(add, "Submit"));
            var dialog = await Ui.Dialog();
            HeadlessPlatform.Answer(dialog.Buttons[0]);
            Assert.Equal("Equipment Usage Log Created Successfully.", dialog.Message);
            lock (Store.Current.Lock)
            {
                // Single fails if no usage, or more than one usage, was saved for this item.
                var saved = Store.Current.EquipmentUsages.Single(u => u.ItemId == Store.Id(8, 4));
                // The saved times are day plus 7 hours and day plus 10.5 hours, that is 07:00 and
                // 10:30, matching the shown texts.
                Assert.Equal((day.AddHours(7), day.AddHours(10.5)), (saved.StartDate, saved.EndDate));
            }

            var listed = await Ui.Page(p => p is EquipmentUsageLogPage && p != list);
            var rows = ((EquipmentUsageLogListViewModel)listed.BindingContext).Items;
            // The 2.5 hours entered are listed as "2.50 hrs", and code 100004 is listed as GRD-002
            // "Angle Grinder".
            await Ui.Until(() => rows.Any(u => u.ItemNumber == "GRD-002" && u.Description == "Angle Grinder" && u.HoursUsedDisplay == "2.50 hrs"), "the new entry listed");
        }
    }
}
