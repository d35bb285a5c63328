/*
 * Captures a signature on a pad and sends the image bytes to one of four view-model submissions:
 * transfer, pick ticket, express or receipt. The listing type passed to the constructor chooses
 * the submission. The view model raises success or failure events, and the handlers wired in
 * InitBindings turn these into toasts, alerts and navigation changes. Receipt mode shares the
 * _receiptFailed flag between the ReceiptFailed handler and SubmitSignature, which reads it after
 * the awaited submit to decide whether to close the modal. The static factory wraps a receipt-mode
 * page in a NavPage with its own title view.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using XLabs.Ioc;
using Device = Xamarin.Forms.Device;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class SignaturePage : LandscapeBasePage
    {
        /// <summary>
        /// Null until Init assigns the view model, so InitBindings and the submit paths depend on
        /// Init having run first.
        /// </summary>
        SignaturePageViewModel ViewModel => BindingContext as SignaturePageViewModel;

        ESignaturePad _signaturePadView;
        String _employee;

        private AppService _appService;

        readonly EmployeeListingType _listingType;
        readonly int _chosenAmount;
        readonly Guid _receiptId;
        SqlTransferTicket _transferTicket;
        List<SqlTransferItem> _transferItems;

        private ToolbarItem _submitToolbarItem;
        private bool _receiptFailed;

        public SignaturePage(EmployeeListingType listingType, String employeeName, SqlTransferTicket transferTicket = null, List<SqlTransferItem> transferItems = null, int chosenAmount = 0, Guid? receiptId = null)
        {
            _listingType = listingType;
            // Guid.Empty stands in when no receipt id is given, which is the case for every mode
            // except ReceivingTicket.
            _receiptId = receiptId ?? Guid.Empty;
            _transferTicket = transferTicket;
            _transferItems = transferItems;
            _employee = employeeName;
            _chosenAmount = chosenAmount;
            // Called last so every field above is already set before the base initialisation runs.
            InitBase();
        }

        public override void Init()
        {
            // The employee name goes to the view model, and the pad caption later binds to its
            // EmployeeName property.
            BindingContext = new SignaturePageViewModel(_employee);
            _appService = Resolver.Resolve<AppService>();
        }

        /// <summary>
        /// The caption text is passed in the employee-name slot, so the pad shows "Sign for items
        /// received" instead of a person's name.
        /// </summary>
        public static NavPage CreateReceiptSignatureNavigationPage(Guid receiptId)
        {
            var signaturePage =
                new SignaturePage(EmployeeListingType.ReceivingTicket, "Sign for items received", null, null, 0, receiptId);

            return signaturePage.CreateReceiptSignatureNavigationPage();
        }

        protected override void InitVisual()
        {
            // The Done button is the only submit trigger for non-receipt modes.
            _submitToolbarItem = AddToolbarItem("Done", "", true, SubmitSignature, "SubmitToolbarItem");

            // The width comes from the screen height and the height from the screen width, so the
            // pad is sized against swapped axes on this landscape page. For example, a height of
            // 800 and PaddingSmall of 8 give a width of 784.
            _signaturePadView = new ESignaturePad()
            {
                BackgroundColor = Color.White,
                SignatureLineColor = Color.Black,
                StrokeColor = Color.Black,
                CaptionColor = AppInfo.Material.Colour.PrimaryDark,
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Height - AppInfo.Material.Size.PaddingSmall * 2, // All devices have min padding smallt wice 
                HeightRequest = AppInfo.DeviceSpec.ScreenSize.Width * 0.5,
                StrokeWidth = Device.RuntimePlatform == Device.iOS ? 10 : 33,
            };

            Content = new EStackLayout()
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                Children = {   
                    _signaturePadView
                }
            };
        }

        protected override void InitBindings()
        {
            _signaturePadView.SetBinding(ESignaturePad.CaptionProperty, "EmployeeName");

            // The pluralised toast uses the amount stored at construction: 3 gives "3 items",
            // while 1 or 0 give the singular "item".
            ViewModel.PickTicketSubmitted += (sender, args) => 
            {
                ShowToast(_chosenAmount > 1 ? $"Success! {_chosenAmount} items transferred" : $"Success! {_chosenAmount} item transferred", "Success", 5);
                // Drops the search and confirm pages from the stack, so the user does not land
                // back in the pick flow.
                RemovePages(true, typeof(EmployeeSearchSelectionPage), typeof(TransferConfirmPage));
            };
            ViewModel.PickTicketFailed += (sender, args) => 
            {
                // An empty or whitespace reason adds nothing. A reason such as "timeout" becomes "
                // - timeout".
                var message = string.IsNullOrWhiteSpace(args) ? "" : " - " + args;
                ShowAlert("Pick Ticket submission failed" + message, "Please try again");
            };

            ViewModel.TranserTicketSubmitted += (sender, args) =>
            {
                ShowToast(_chosenAmount > 1 ? $"Success! {_chosenAmount} items transferred" : $"Success! {_chosenAmount} item transferred", "Success", 5);
                ResetNavigationStack(new TransferOptionItem(true));
            };
            ViewModel.TransferTicketFailed += (sender, args) =>
            {
                var message = string.IsNullOrWhiteSpace(args) ? "" : " - " + args;
                ShowAlert("Transfer request Failed" + message, "Please try again");
            };

            ViewModel.ExpressSubmitted += (sender, args) =>
            {
                ShowToast(_chosenAmount > 1 ? $"Success! {_chosenAmount} items transferred" : $"Success! {_chosenAmount} item transferred", "Success", 5);
                ResetNavigationStack(new ExpressCheckInOutOptionItem());
            };
            ViewModel.ExpressTicketFailed += (sender, args) =>
            {
                var message = string.IsNullOrWhiteSpace(args) ? "" : " - " + args;
                ShowAlert("Express request Failed " + message, "Please try again");
            };

            ViewModel.ReceiptSubmitted += (sender, args) => 
            {
                ShowToast($"Signature saved", "Success", 5);
            };

            ViewModel.ReceiptFailed += (sender, args) => 
            {
                // Set before the alert so SubmitSignature, still awaiting SubmitReceipt, sees the
                // failure and keeps the modal open.
                _receiptFailed = true;
                var message = string.IsNullOrWhiteSpace(args) ? "" : " - " + args;
                ShowAlert("Save signature failed " + message, "Please try again");
            };
        }

        /// <summary>
        /// This is async void because it runs as a toolbar callback, so exceptions are not returned
        /// to a caller. Because _listingType is readonly, only one of the branches below runs, and
        /// FinishedNavProcess is called for every type once the navigation guard passes.
        /// </summary>
        private async void SubmitSignature()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                // Only the transfer path checks IsSignatureValidated. The other modes submit the
                // pad image even if no strokes were drawn.
                if (_listingType == EmployeeListingType.TransferSignatureSelection)
                {
                    if (await IsSignatureValidated())
                    {
                        var signatureBytes = _signaturePadView.GetImageBytes();
                        await ViewModel.SubmitTransferTicket(signatureBytes);
                    }
                }
                if (_listingType == EmployeeListingType.PickTicketsSignatureSelection)
                {
                    var signatureBytes = _signaturePadView.GetImageBytes();
                    await ViewModel.SubmitPickTicket(signatureBytes, _transferTicket, _transferItems);
                }
                if (_listingType == EmployeeListingType.Express)
                {
                    var signatureBytes = _signaturePadView.GetImageBytes();
                    await ViewModel.SubmitExpress(signatureBytes);
                }
                if (_listingType == EmployeeListingType.ReceivingTicket)
                {
                    var signatureBytes = _signaturePadView.GetImageBytes();
                    // Cleared before each attempt so an earlier failure does not block the pop
                    // after a later success.
                    _receiptFailed = false;
                    await ViewModel.SubmitReceipt(signatureBytes, _receiptId);
                    // In receipt mode the modal is popped unless the submission failed, so the
                    // signature stays on the pad for another attempt.
                    if (!_receiptFailed)
                        await Navigation.PopModalAsync();
                }
                
                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// Submits the pad image without the navigation guard or the _receiptFailed bookkeeping
        /// used by SubmitSignature.
        /// </summary>
        private async Task SubmitReceiptSignature()
        {
            var signatureBytes = _signaturePadView.GetImageBytes();
            await ViewModel.SubmitReceipt(signatureBytes, _receiptId);
        }

        private NavPage CreateReceiptSignatureNavigationPage()
        {
            // We don't want to show the left back button, so we're overriding it
            var tapDone = new TapGestureRecognizer();
            // This handler pops the modal whenever navigation is available once the submit
            // finishes, without reading _receiptFailed.
            tapDone.Tapped += async (s, e) => 
            { 
                await SubmitReceiptSignature();

                if (AppInfo.IsNavigationAvailable())
                {
                    await Navigation.PopModalAsync();
                    AppInfo.FinishedNavProcess();
                }
            };
            var titleView = CreateTitleView(tapDone);
            // The title view is set on this page before it is wrapped, so the NavPage shows it in
            // place of the default title.
            NavigationPage.SetTitleView(this, titleView);
            var signatureNavPage = new NavPage(this);
            // The bar colour depends on the customer type.
            signatureNavPage.BarBackgroundColor = AppInfo.GetIsTracWebCustomer()
                ? AppInfo.Material.Colour.BarBackgroundColor
                : AppInfo.Material.Colour.Brand;

            return signatureNavPage;
        }

        private View CreateTitleView(TapGestureRecognizer tapDone)
        {
            // Medium named size for a Label, so the title follows the platform's default text
            // scale.
            var defaultFontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Medium, typeof(Label));
            var saveBackgroundColour = AppInfo.Material.Colour.PrimaryLight;

            return new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                Children =
                {
                    new Label
                    {
                        HorizontalOptions = LayoutOptions.Start,
                        FontAttributes = FontAttributes.Bold,
                        FontSize = defaultFontSize,
                        TextColor = saveBackgroundColour,
                        Text = "Signature"
                    },
                }
            };
        }

        /// <summary>
        /// Returns false only when the selected menu is Field, the org settings are not null,
        /// RequireFieldSignature is set and the pad has no strokes. In every other case, including
        /// null settings, it returns true.
        /// </summary>
        private async Task<bool> IsSignatureValidated()
        {
            var orgType = _appService.GetAppSetting().SelectedMenu;
            if (orgType == MenuType.Field)
            {
                var orgSetting =  await ViewModel.GetOrgSettings();

                if (orgSetting != null && orgSetting.RequireFieldSignature)
                {
                    var signature = _signaturePadView.IsDrawStrokes();
                    if (!signature)
                    {
                        // The alert is awaited so the user dismisses it before SubmitSignature
                        // skips the transfer submission.
                        await DisplayAlert("Error", "Signature is required", "OK");
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
