using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Pages.Base;
using GARMEVIO.Mobile.Helpers;
using XLabs.Ioc;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    /// <summary>
    /// Base of the app's pages. A subclass sets its fields in the constructor and then calls
    /// InitBase, which runs Init (sets the BindingContext), InitVisual (builds the content) and
    /// InitBindings (binds and subscribes), in that order.
    /// </summary>
    public abstract class BasePage : ContentPage, IBasePage
    {
        /// <summary>
        /// Raised by ResetNavigationToHome; the master page then shows a fresh home page.
        /// </summary>
        public event EventHandler<EventArgs> ReturnToHomePage;

        /// <summary>
        /// Raised when the page has been closed: popped from the navigation or modal stack, or
        /// through InvokePageClosed.
        /// </summary>
        public event EventHandler Closed;

        /// <summary>
        /// Raised by the close toolbar item that a modal page shows when CloseText is set.
        /// </summary>
        public event EventHandler CloseButtonPressed;

        /// <summary>
        /// Raised with the barcode read by the camera after ScanWithCamera.
        /// </summary>
        public event EventHandler<CameraScannedBarcodeEventArgs> CameraScannedBarcode;

        /// <summary>
        /// For pages that submit from a toolbar press: the host's submit press
        /// (App.TransferSubmitCommand's "SubmitTransfer" message) reaches the page shown.
        /// </summary>
        public event EventHandler ToolbarItemPressed;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            MessagingCenter.Subscribe<App>(this, "SubmitTransfer", app => ToolbarItemPressed?.Invoke(this, EventArgs.Empty));
        }

        protected override void OnDisappearing()
        {
            MessagingCenter.Unsubscribe<App>(this, "SubmitTransfer");
            base.OnDisappearing();
        }

        /// <summary>
        /// Holds the first barcode of a camera session until the camera page has closed.
        /// </summary>
        protected readonly BarcodeScanResult _barcodeScanResult = new BarcodeScanResult();

        private ToolbarItem _closeToolbarItem;
        private View _contentBeforeOverlay;
        private bool _hasBeenParented;

        /// <summary>
        /// True when the page was opened with NavigateTo as a modal.
        /// </summary>
        public bool IsModal { get; internal set; }

        /// <summary>
        /// Text of the toolbar item that closes the page when it is shown as a modal; no item
        /// is added when it is empty.
        /// </summary>
        public string CloseText { get; set; }

        /// <summary>
        /// Runs Init, InitVisual and InitBindings in that order.
        /// </summary>
        protected void InitBase()
        {
            Init();
            InitVisual();
            InitBindings();
        }

        /// <summary>
        /// Sets the BindingContext.
        /// </summary>
        public virtual void Init()
        {
        }

        /// <summary>
        /// Builds the content; the BindingContext is already set.
        /// </summary>
        protected virtual void InitVisual()
        {
        }

        /// <summary>
        /// Sets bindings and event handlers once the content exists.
        /// </summary>
        protected virtual void InitBindings()
        {
        }

        /// <summary>
        /// Opens page, by default as a modal inside its own navigation bar.
        /// </summary>
        public async Task NavigateTo(Page page, bool modal = true, bool animated = true)
        {
            if (!modal)
            {
                await Navigation.PushAsync(page, animated);
                return;
            }

            var navPage = new NavPage(page);

            if (page is BasePage basePage)
            {
                basePage.IsModal = true;

                if (!string.IsNullOrEmpty(basePage.CloseText))
                {
                    basePage._closeToolbarItem = basePage.AddToolbarItem(basePage.CloseText, "", true, async () =>
                    {
                        basePage.CloseButtonPressed?.Invoke(basePage, EventArgs.Empty);
                        if (Application.Current.MainPage.Navigation.ModalStack.Contains(navPage))
                        {
                            await basePage.Navigation.PopModalAsync();
                        }
                    }, "CloseToolbarItem");
                }

                EventHandler<ModalPoppedEventArgs> onModalPopped = null;
                onModalPopped = (s, e) =>
                {
                    if (e.Modal != navPage)
                    {
                        return;
                    }
                    Application.Current.ModalPopped -= onModalPopped;
                    basePage.InvokePageClosed(basePage, EventArgs.Empty);
                };
                Application.Current.ModalPopped += onModalPopped;
            }

            await Navigation.PushModalAsync(navPage, animated);
        }

        /// <summary>
        /// Puts back the close toolbar item taken away by RemoveCloseButton.
        /// </summary>
        protected void AddCloseButton()
        {
            if (_closeToolbarItem != null && !ToolbarItems.Contains(_closeToolbarItem))
            {
                ToolbarItems.Add(_closeToolbarItem);
            }
        }

        /// <summary>
        /// Hides the close toolbar item of a modal page (see CloseText).
        /// </summary>
        protected void RemoveCloseButton()
        {
            if (_closeToolbarItem != null)
            {
                ToolbarItems.Remove(_closeToolbarItem);
            }
        }

        /// <summary>
        /// Raises Closed.
        /// </summary>
        protected void InvokePageClosed(object sender, EventArgs e)
        {
            Closed?.Invoke(sender, e);
        }

        /// <summary>
        /// A page pushed on a navigation page loses its parent when it is popped.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();

            if (Parent != null)
            {
                _hasBeenParented = true;
            }
            else if (_hasBeenParented && !IsModal)
            {
                InvokePageClosed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Removes the pages of the given types from the navigation stack, then pops this page
        /// when popCurrentPage is set.
        /// </summary>
        protected async void RemovePages(bool popCurrentPage, params Type[] pageTypes)
        {
            var stack = Navigation.NavigationStack.ToList();
            var top = stack.LastOrDefault();

            foreach (var page in stack)
            {
                if (page != top && pageTypes.Contains(page.GetType()))
                {
                    Navigation.RemovePage(page);
                }
            }

            if (popCurrentPage)
            {
                await Navigation.PopAsync();
            }
        }

        /// <summary>
        /// Goes back to the nearest page of the given type; does nothing when there is none.
        /// </summary>
        protected async Task PopToPage(Type pageType)
        {
            var stack = Navigation.NavigationStack.ToList();
            var target = stack.LastOrDefault(p => p.GetType() == pageType);

            if (target == null)
            {
                return;
            }

            for (var i = stack.Count - 2; i > stack.IndexOf(target); i--)
            {
                Navigation.RemovePage(stack[i]);
            }

            if (stack.Last() != target)
            {
                await Navigation.PopAsync();
            }
        }

        /// <summary>
        /// Shows a fresh master page that opens on option.
        /// </summary>
        protected void ResetNavigationStack(OptionItemBase option)
        {
            Application.Current.MainPage = new MasterPage(option);
        }

        /// <summary>
        /// Asks the master page to show the home page.
        /// </summary>
        protected void ResetNavigationToHome()
        {
            ReturnToHomePage?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Set the main page to master page for Home, or go to the login page for a
        /// LoginOpeningOptionItem.
        /// </summary>
        protected async void SetMasterToRoot(OpeningOptionItemBase nextScreen = null)
        {
            if (nextScreen == null)
            {
                nextScreen = new HomePageOptionItem();
            }

            Page inputPageToSetMaster;

            if (nextScreen.GetType() == typeof(LoginOpeningOptionItem))
            {
                inputPageToSetMaster = GetLoginPage();

                while (TaskHelper.IsCancelled())
                {
                    await Task.Delay(TaskHelper.DelayInterval);
                }

                await Navigation.PushAsync(inputPageToSetMaster);
            }
            else
            {
                inputPageToSetMaster = new MasterPage(new HomeOptionItem());

                while (TaskHelper.IsCancelled())
                {
                    await Task.Delay(TaskHelper.DelayInterval);
                }

                Application.Current.MainPage = inputPageToSetMaster;

                // Opens the master menu drawer so the menu is visible on arrival.
                if (Application.Current.MainPage is MasterDetailPage masterDetail)
                {
                    masterDetail.IsPresented = true;
                }
            }

            NavigationPage.SetHasNavigationBar(inputPageToSetMaster, false);
            NavigationPage.SetHasBackButton(inputPageToSetMaster, false);
        }

        /// <summary>
        /// After logout: the login page becomes the root of the app.
        /// </summary>
        protected async void LogoutMasterToRoot()
        {
            while (TaskHelper.IsCancelled())
            {
                await Task.Delay(TaskHelper.DelayInterval);
            }

            var loginPage = GetLoginPage();
            NavigationPage.SetHasNavigationBar(loginPage, false);
            NavigationPage.SetHasBackButton(loginPage, false);
            Application.Current.MainPage = new NavPage(loginPage);
        }

        private static Page GetLoginPage()
        {
            if (Resolver.Resolve<IDeviceDataService>().DoesSupportPlatformLogin())
            {
                return new PlatformLoginPage();
            }
            return new LoginPage();
        }

        /// <summary>
        /// Replaces the page content.
        /// </summary>
        protected void SetPageContent(View content)
        {
            Content = content;
        }

        /// <summary>
        /// Shows view above the page content, placed by bounds and flags as in an AbsoluteLayout.
        /// </summary>
        protected void ShowOverlayLayer(View view, AbsoluteLayoutFlags flags, Rectangle bounds)
        {
            HideOverlayLayer();

            _contentBeforeOverlay = Content;
            var overlay = new AbsoluteLayout();
            if (_contentBeforeOverlay != null)
            {
                overlay.Children.Add(_contentBeforeOverlay, new Rectangle(0, 0, 1, 1), AbsoluteLayoutFlags.All);
            }
            overlay.Children.Add(view, bounds, flags);
            Content = overlay;
        }

        /// <summary>
        /// Removes the view shown by ShowOverlayLayer; does nothing when none is shown.
        /// </summary>
        protected void HideOverlayLayer()
        {
            if (_contentBeforeOverlay == null)
            {
                return;
            }

            var content = _contentBeforeOverlay;
            _contentBeforeOverlay = null;
            ((AbsoluteLayout)Content).Children.Remove(content);
            Content = content;
        }

        /// <summary>
        /// Adds a toolbar item; an empty icon gives a text item. Returns the item so the page can
        /// remove it again.
        /// </summary>
        protected ToolbarItem AddToolbarItem(string text, string icon, bool invariant, Action action, string accessibilityLabel = null)
        {
            var item = new ToolbarItem
            {
                Text = text,
                IconImageSource = string.IsNullOrEmpty(icon) ? null : icon,
                Order = ToolbarItemOrder.Primary,
                AutomationId = accessibilityLabel,
            };
            AutomationProperties.SetName(item, accessibilityLabel);
            item.Clicked += (s, e) => action?.Invoke();
            ToolbarItems.Add(item);
            return item;
        }

        /// <summary>
        /// Shows a toast after 500 ms for duration seconds; the title is not shown.
        /// </summary>
        protected void ShowToast(string message, string title = null, int duration = 5)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Device.StartTimer(new TimeSpan(0, 0, 0, 0, 500), () =>
                {
                    UserDialogs.Instance.Toast(new ToastConfig(message)
                    {
                        BackgroundColor = AppInfo.Material.Colour.PrimaryDark.ToSystemColor(),
                        MessageTextColor = AppInfo.Material.Colour.Brand.ToSystemColor(),
                        Duration = TimeSpan.FromSeconds(duration),
                        Action = new ToastAction
                        {
                            Text = "Dismiss",
                            TextColor = AppInfo.Material.Colour.Brand.ToSystemColor()
                        }
                    });
                    return false;
                });
            });
        }

        /// <summary>
        /// Shows an alert without waiting for the user; a blank title falls back to "Align" and
        /// an empty message shows nothing.
        /// </summary>
        protected void ShowAlert(string message, string title = null)
        {
            if (string.IsNullOrWhiteSpace(title))
            {
                title = "Align";
            }

            if (!string.IsNullOrEmpty(message))
            {
                Device.BeginInvokeOnMainThread(() => DisplayAlert(title, message, "OK"));
            }
        }

        protected void OnConnectionNotFound()
        {
            ShowAlert("No Internet connection detected.");
        }

        /// <summary>
        /// Asks whether to go on despite the receiver's missing certification described by
        /// message.
        /// </summary>
        protected Task<bool> PromptIgnoreCertificationIssues(string message)
        {
            return DisplayAlert("Certification Issues", message, "Continue", "Cancel");
        }

        /// <summary>
        /// Asks whether to go on with an item (or, for isKit, a kit holding an item) marked as not
        /// transferable.
        /// </summary>
        protected Task<bool> PromptIgnoreDoNotTransfer(bool isKit)
        {
            var message = isKit
                ? "This kit contains an item that is marked Do Not Transfer. Do you want to continue?"
                : "This item is marked Do Not Transfer. Do you want to continue?";
            return DisplayAlert("Do Not Transfer", message, "Continue", "Cancel");
        }

        /// <summary>
        /// Asks for the meter level the item needs before it is transferred.
        /// </summary>
        protected async Task<MeterReadingResult> PromptMeterReading(string meterLevel, bool isKit)
        {
            var result = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.MeterRequiredConfig(null, meterLevel));
            return new MeterReadingResult(result.Text, !result.Ok);
        }

        /// <summary>
        /// Asks whether the retired item named by message is to be reinstated.
        /// </summary>
        protected Task<bool> PromptReinstate(string message)
        {
            return DisplayAlert("Retired Item", message, "Reinstate", "Cancel");
        }

        /// <summary>
        /// True when nothing was chosen, so there is nothing to add.
        /// </summary>
        protected Task<bool> CancelAddItem(ICollection items)
        {
            return Task.FromResult(items == null || items.Count == 0);
        }

        /// <summary>
        /// Opens the camera scanner; the first barcode read is raised through
        /// CameraScannedBarcode once the scanner page has closed.
        /// </summary>
        protected async void ScanWithCamera(object sender, EventArgs e)
        {
            await ScanWithCamera();
        }

        protected async Task ScanWithCamera()
        {
            IBarcodeScanPage scanPage = Resolver.Resolve<IBarcodeScanPage>();
            lock (_barcodeScanResult)
            {
                _barcodeScanResult.ResultAlreadyFired = false;
            }
            scanPage.OnScanResult += (o, result) =>
            {
                scanPage.IsScanning = false;
                lock (_barcodeScanResult)
                {
                    if (!_barcodeScanResult.ResultAlreadyFired)
                    {
                        _barcodeScanResult.ResultAlreadyFired = true;
                        _barcodeScanResult.Result = result.Barcode;
                    }
                }
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await scanPage.PopPageAsync(this);
                });
            };
            scanPage.Closed += (s, e) => NotifyOnBarcodeScan();
            await scanPage.PushPageAsync(this);
        }

        /// <summary>
        /// Raises CameraScannedBarcode with the stored camera result, if the camera read one.
        /// </summary>
        protected void NotifyOnBarcodeScan()
        {
            string barcode;
            lock (_barcodeScanResult)
            {
                if (!_barcodeScanResult.ResultAlreadyFired)
                {
                    return;
                }
                barcode = _barcodeScanResult.Result;
            }
            CameraScannedBarcode?.Invoke(this, new CameraScannedBarcodeEventArgs(barcode));
        }
    }
}
