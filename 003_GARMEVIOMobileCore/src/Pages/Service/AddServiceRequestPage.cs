/*
 * Builds and runs a page for creating a service request against one scanned item. Barcodes arrive
 * from a hardware scanner listener, a keyboard wedge, typed text or the camera, and all go through
 * SearchByCode, which asks the view model for matches and routes zero, one or many results to a
 * separate handler. Service, urgency and notes are chosen on pushed pages or a prompt, and each
 * choice is written back into the view model. Submit checks the three required selections before
 * saving. Photos can be attached only once an item is selected, and each one needs a summary.
 */
using Acr.UserDialogs;

using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Pages.BrowseServiceRequest;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.ViewModels.Service;

using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GARMEVIO.Mobile.Core.Pages.Service
{
	/// <summary>
	/// Gets its view model from Init, its controls from InitVisual and its event wiring from
	/// InitBindings, and talks to the view model only through bindings and direct calls on
	/// ViewModel.
	/// </summary>
	public class AddServiceRequestPage : BasePage
	{
		#region Fields

		private EntryClickableImageLayout _scanLayout;
		/// <summary>
		/// Set only when the user searches by typing into the scan box. FocusScanBox puts focus
		/// back in the box only when this is set, so scanner and camera input do not pull focus.
		/// </summary>
		private bool _scanBoxUsed;

		/// <summary>
		/// The "UniqueTools" argument is the same string that SearchByCode passes to
		/// GetScannedItems, so typed and scanned lookups use the same value.
		/// </summary>
		private readonly ItemScannerListener _scannerListener;

		private AbsoluteLayout _absoluteLayout;

		private EListView _listView;

		private MultipleLabelLayout _serviceRequestedLayout;
		private MultipleLabelLayout _urgencyLayout;
		private MultipleLabelLayout _descriptionLayout;

		private EButton _cancelButton;
		private EButton _attachmentButton;
		private EButton _submitButton;

		private EStackLayout _moveContentLayout;
		private EStackLayout _moveInformationLayout;
		private EStackLayout _attachmentSectionLayout;

		private EListView _attachmentListView;

		#endregion Fields

		#region Properties

		/// <summary>
		/// Is null until Init has set the binding context. Code that reads members from it, as
		/// opposed to the nameof uses, depends on Init having run first.
		/// </summary>
		private AddServiceRequestViewModel ViewModel => BindingContext as AddServiceRequestViewModel;

		#endregion Properties

		#region Constructors

		public AddServiceRequestPage()
		{
			// The listener is readonly, so it can only be assigned in this constructor, and it is
			// created before InitBase runs.
			_scannerListener = new(null, false, true, true,"UniqueTools");
			_scanBoxUsed = false;
			InitBase();
		}

        #endregion Constructors

        /// <summary>
        /// The ViewModel property casts this binding context, so replacing it with another type
        /// would make ViewModel null.
        /// </summary>
        public override void Init() => BindingContext = new AddServiceRequestViewModel();

        /// <summary>
        /// Nests the controls as ScrollView &gt; AbsoluteLayout &gt; one vertical stack. That stack
        /// holds the scan and item section, the request fields, the attachments and the action
        /// buttons, in that order.
        /// </summary>
        protected override void InitVisual()
        {
            _scanLayout = new EntryClickableImageLayout
            {
                ImageSource = AppInfo.Material.Icons.ScanIcon,
                PlaceholderText = Resource.TransferPage_SearchFieldPlaceHolder
            };

            _serviceRequestedLayout = new MultipleLabelLayout()
            {
                AutomationId = "AddService_Requested",
                LabelText = Resource.ServiceRequest_Requested,
                SelectorVisible = true
            };

            _urgencyLayout = new MultipleLabelLayout()
            {
                AutomationId = "AddService_Urgency",
                LabelText = Resource.Network_Urgency,
                SelectorVisible = true
            };

            _descriptionLayout = new MultipleLabelLayout()
            {
                AutomationId = "AddService_Description",
                LabelText = Resource.ServiceRequest_Note,
                SelectorVisible = true,
#pragma warning disable CS0618
                DetailLabelTextColor = AppInfo.Material.Colour.PrimaryDark
#pragma warning restore CS0618
            };

            this._submitButton = new EButton
            {
                Text = Resource.Service_SubmitButton,
                BackgroundColor = AppInfo.Material.Colour.Brand,
                HeightRequest = AppInfo.Material.Size.ButtonHeightMedium,
                WidthRequest = 100,
                ClassId = "Submit"
            };

            this._attachmentButton = new EButton
            {
                Text = Resource.Service_AttachmentButton,
                BackgroundColor = AppInfo.Material.Colour.Brand,
                HeightRequest = AppInfo.Material.Size.ButtonHeightMedium,
                WidthRequest = 130,
                ClassId = "AttachmentButton"
            };

            this._cancelButton = new EButton
            {
                Text = Resource.ThemeService_CancelButton,
                BackgroundColor = AppInfo.Material.Colour.FadeGrey,
                HeightRequest = AppInfo.Material.Size.ButtonHeightMedium,
                WidthRequest = 100,
                ClassId = "CancelButton"
            };

            EStackLayout actionLayout = new()
            {
                Padding = new Thickness(0, 5, 0, AppInfo.Material.Size.PaddingSmall),
                VerticalOptions = LayoutOptions.Start,
                HorizontalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal,
                Spacing = 15,
                Children = { _cancelButton, _submitButton, _attachmentButton }
            };

            View header = new HeaderViewCell
            {
                Label = { Text = Resource.InboundTransferPage_ItemsTitle }
            }.View;

            View attachmentHeader = new HeaderViewCell
            {
                Label = { Text = Resource.Asset_Labels_Attachments + " " }
            }.View;

            // Does not scroll itself, and its height is bound to ListHeight. The outer ScrollView
            // scrolls it together with the rest of the form.
            this._listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new DataTemplate(typeof(CardViewCell)),
                HasUnevenRows = true,
                Scrollable = false
            };

            // Unlike the item list, this list scrolls inside its own bounds. The fixed 140 is only
            // a starting height, because HeightRequest is bound to AttachmentListHeight later.
            this._attachmentListView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new DataTemplate(typeof(CardViewCell)),
                HasUnevenRows = true,
                Scrollable = true,
                HeightRequest = 140
            };

            StackLayout sl = new StackLayout()
            {
                Padding = new Thickness(0, 0, 0, AppInfo.Material.Size.PaddingLarge),
                Orientation = StackOrientation.Horizontal,
                Children = {
                    _scanLayout,
                }
            };

            _moveContentLayout = new EStackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, AppInfo.Material.Size.PaddingSmall),
                Children = {
                    sl,
                    header,
                    _listView,
                }
            };

            _moveInformationLayout = new EStackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 3, 0, AppInfo.Material.Size.PaddingSmall),
                Spacing = 20,
                Children = {
                    _serviceRequestedLayout,
                    _urgencyLayout,
                    _descriptionLayout,
                }
            };

            _attachmentSectionLayout = new EStackLayout
            {
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 3, 0, AppInfo.Material.Size.PaddingSmall),
                Spacing = 5,
                Children = {
                    attachmentHeader,            
                    _attachmentListView
                }
            };

            // Binds the field section's height to the view model. SetHeaderEnabled, called at the
            // end of this method, also assigns HeightRequest on this layout directly.
            _moveInformationLayout.SetBinding(VisualElement.HeightRequestProperty, "ControlLayoutHeightRequest");

            EStackLayout stackCollection = new()
            {
                VerticalOptions = LayoutOptions.Start,
                Children = { _moveContentLayout, _moveInformationLayout, _attachmentSectionLayout, actionLayout },
            };

            this._absoluteLayout = new AbsoluteLayout()
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand,
            };

            // With the All flag the bounds are proportional, so (0, 0, 1, 1) makes the stack cover
            // the whole AbsoluteLayout.
            AbsoluteLayout.SetLayoutFlags(stackCollection, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(stackCollection, new Rectangle(0, 0, 1, 1));

            _absoluteLayout.Children.Add(stackCollection);

            this.Content = new ScrollView
            {
                Content = _absoluteLayout
            };

            SetHeaderEnabled(false);
        }

        /// <summary>
        /// The expanded height is five small cell heights plus one medium button height, and the
        /// collapsed height is the five cells alone. For example, with a cell height of 40 and a
        /// button height of 50, expanded is 250 and collapsed is 200. ForceLayout makes the page
        /// lay out again with the new height.
        /// </summary>
        private void SetHeaderEnabled(bool expanded)
        {
            int rowSize = 5;
            _moveInformationLayout.HeightRequest = expanded ? ((AppInfo.Material.Size.CellHeightSmall * rowSize)
                + AppInfo.Material.Size.ButtonHeightMedium) : AppInfo.Material.Size.CellHeightSmall * 5;

            ForceLayout();
        }

        protected override void InitBindings()
        {
            // Points the detail labels at SelectedService and SelectedUrgency. Bindings set later
            // on the same property replace these.
            this._serviceRequestedLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, new Binding("SelectedService"));
            this._urgencyLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, new Binding("SelectedUrgency"));

            this._serviceRequestedLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, new Binding("SelectedServiceColour"));
            this._urgencyLayout.SetBinding(MultipleLabelLayout.DetailLabelTextColorProperty, new Binding("SelectedUrgencyColour"));

            this._serviceRequestedLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, new Binding("FieldLayoutOrientation"));
            this._urgencyLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, new Binding("FieldLayoutOrientation"));
            this._descriptionLayout.SetBinding(MultipleLabelLayout.LayoutOrientationProperty, new Binding("FieldLayoutOrientation"));

            // nameof only produces the property name and does not read ViewModel, so these
            // bindings do not depend on the view model existing.
            this._listView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(ViewModel.Items));
            this._listView.SetBinding(VisualElement.HeightRequestProperty, nameof(ViewModel.ListHeight));

            this._attachmentListView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, nameof(ViewModel.AttachemntItems));
            this._attachmentListView.SetBinding(VisualElement.HeightRequestProperty, nameof(ViewModel.AttachmentListHeight));

            // Scanner results go to the same three handlers that SearchByCode calls directly, so
            // hardware scans and typed or camera lookups behave the same way.
            this._scannerListener.NoResults += OnNoScanResults;
            this._scannerListener.SingleItemScanned += OnScannedSingleItem;
            this._scannerListener.ItemsScanned += OnScannedItems;

            // Completed fires when the user confirms typed text. A keyboard wedge is reported
            // through its own event, and the scan icon starts camera scanning.
            this._scanLayout.Entry.Completed += SearchByTextInput;
            this._scanLayout.KeyBoardWedgeDetected += OnScanBoxTextChanged;
            this._scanLayout.ClickableImage.Clicked += ScanWithCamera;
            this.CameraScannedBarcode += OnCameraScannedBarcode;

            // Dereferences ViewModel directly, so Init must have set the binding context before
            // this point.
            this.ViewModel.FinishedRefreshing += (s, e) => this.FocusScanBox();

            // Every navigation handler follows the same pattern: act only when
            // IsNavigationAvailable is true, await the navigation, then call FinishedNavProcess.
            // The finishing call is made only inside that check.
            this._serviceRequestedLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    ServiceRequestKVPListSelectionPage kvpListSelectionPage = new()
                    {
                        Title = "Select Service Description",
                    };

                    // Subscribed before navigating, so the picked service id and name reach the
                    // view model when the selection page raises its event.
                    kvpListSelectionPage.SelectedService += (sender, args) =>
                    {
                        ViewModel.SelectedServiceId = args.Id;
                        ViewModel.SelectedServiceName = args.Name;
                    };

                    await this.NavigateTo(kvpListSelectionPage);
                    AppInfo.FinishedNavProcess();
                }
            };

            this._urgencyLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    ServiceRequestPrioritySelection priortiySelectionPage = new()
                    {
                        Title = "Select Urgency",
                    };

                    // The priority level becomes the urgency id. Submit treats any value of zero
                    // or less as no urgency selected.
                    priortiySelectionPage.SelectedService += (sender, args) =>
                    {
                        ViewModel.SelectedUrgencyId = args.PriorityLevel;
                        ViewModel.SelectedUrgencyName = args.Name;
                    };

                    await this.NavigateTo(priortiySelectionPage);
                    AppInfo.FinishedNavProcess();
                }
            };

            this._descriptionLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await ShowPrompt();
                    AppInfo.FinishedNavProcess();
                }
            };

            this._cancelButton.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    // Pushes a new request page instead of popping this one, so this page stays on
                    // the navigation stack.
                    ServiceRequestPage requestPage = new();
                    await this.Navigation.PushAsync(requestPage);
                    AppInfo.FinishedNavProcess();
                }
            };

            this._submitButton.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    // Collects a message for every missing field, so a single alert lists all
                    // problems at once. For example, with no item and no urgency chosen, both
                    // lines appear.
                    StringBuilder response = new StringBuilder();

                    // Guid.Empty means no item or service has been chosen yet.
                    if (ViewModel.SelectedItemId == System.Guid.Empty)
                    {
                        response.Append("Please select an item.\n");
                    }

                    if (ViewModel.SelectedServiceId == System.Guid.Empty)
                    {
                        response.Append("Please select service description.\n");
                    }

                    if (ViewModel.SelectedUrgencyId <= 0)
                    {
                        response.Append("Please select urgency level.\n");
                    }

                    if (!string.IsNullOrEmpty(response.ToString()))
                    {
                        ShowAlert(response.ToString());
                    }
                    else
                    {
                        // Only the exact, case-sensitive string "success" counts as a saved
                        // request. Any other returned text is shown as the error in a toast.
                        string result = await ViewModel.SaveServiceRequest();
                        if (result.Equals("success"))
                        {
                            ShowAlert("Service Request Created Successfully.");
                            ServiceRequestPage requestPage = new();
                            await this.Navigation.PushAsync(requestPage);
                        }
                        else
                        {
                            ShowToast($"ERROR: {result}");
                        }
                    }

                    AppInfo.FinishedNavProcess();
                }
            };

            // Has no navigation check. It only requires a selected item before the photo choice is
            // offered.
            this._attachmentButton.Clicked += (s, e) =>
            {
                if (ViewModel.SelectedItemId == Guid.Empty)
                {
                    ShowAlert("Please select an item.");
                    return;
                }

                this.OnAttachement(s, e);
            };

            // These replace the earlier DetailLabelText bindings on the same layouts, so the
            // labels show the selected names and the short form of the notes.
            this._serviceRequestedLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, nameof(ViewModel.SelectedServiceName));
            this._urgencyLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, nameof(ViewModel.SelectedUrgencyName));
            this._descriptionLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, nameof(ViewModel.NotesShort));

            // Runs once the bindings and handlers are in place, so the FinishedRefreshing handler
            // above is already subscribed.
            this.ViewModel.Refresh();
        }

        #region Scanning

        /// <summary>
        /// The listener is stopped while the alert is shown and the scan box is refocused, then
        /// started again.
        /// </summary>
        private void OnNoScanResults(object sender, ScannedBarcodeEventArgs e)
        {
            this._scannerListener.Stop();
            this.ShowAlert($"No items found for '{e.Barcode}'.", "Scan Results");
            this.FocusScanBox();
            this._scannerListener.Start();
        }

        private void OnScannedSingleItem(object sender, ItemsScannedEventArgs e)
        {
            // Cleared on the main thread below, since the scan can come in off it.
            Device.BeginInvokeOnMainThread(async () =>
            {
                _scanLayout.Entry.Text = string.Empty;

                // Turns the scanned results into transfer choices. The listener stays stopped
                // until AddItems has finished, so this add completes before listening resumes.
                var items = ViewModel.GetTransferItemChoices(e.Items);

                this._scannerListener.Stop();

                await this.AddItems(items);

                this._scannerListener.Start();
            });
        }

        /// <summary>
        /// Marks the view model busy for the length of the add.
        /// </summary>
        private async Task AddItems(List<TransferItemChoice> items)
        {
            ViewModel.IsBusy = true;

            await ViewModel.AddItemsToServiceRequest(items);

            ViewModel.IsBusy = false;
        }

        /// <summary>
        /// Several matches open a search page over the scanned results. The items chosen there
        /// arrive through Closed and are added, with the page's own IsBusy set during the add.
        /// </summary>
        private void OnScannedItems(object sender, ItemsScannedEventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                _scanLayout.Entry.Text = string.Empty;

                TransferItemSearchPage transferSearch = new TransferItemSearchPage(false, e.Items) { CloseText = Resource.PageAction_Done };
                transferSearch.Closed += async (s, items) =>
                {
                    this.IsBusy = true;
                    await ViewModel.AddItemsToServiceRequest(items);
                    this.IsBusy = false;
                };

                // If navigation is unavailable, the search page is never shown and no items are
                // added.
                if (AppInfo.IsNavigationAvailable())
                {
                    await this.NavigateTo(transferSearch);
                    AppInfo.FinishedNavProcess();
                }
            });
        }

        private async void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
        {
            await SearchByCode(e.Barcode, true);
        }

        /// <summary>
        /// Wraps the single code in a list and routes on the match count: no matches raises the
        /// no-results path with the code, exactly one is added directly, and more than one opens
        /// the choice page.
        /// </summary>
        private async Task SearchByCode(string code, bool fromCamera = false)
        {
            List<string> searchTerms = new List<string> { code };

            List<ScannedItemModel> items = await ViewModel.GetScannedItems(searchTerms, null, fromCamera,"UniqueTools");

            var args = new ItemsScannedEventArgs(searchTerms, items, ScanType.Barcode);
            if (items.Count == 0)
            {
                this.OnNoScanResults(this, new ScannedBarcodeEventArgs(code));
            }
            else if (items.Count == 1)
            {
                this.OnScannedSingleItem(this, args);
            }
            else
            {
                this.OnScannedItems(this, args);
            }
        }

        /// <summary>
        /// Blank or whitespace text is ignored. A real search sets _scanBoxUsed so focus can return
        /// to the box, and the box is cleared after the search completes.
        /// </summary>
        private async void SearchByTextInput(object sender, EventArgs args)
        {
            if (!string.IsNullOrWhiteSpace(_scanLayout.Entry.Text))
            {
                _scanBoxUsed = true;
                await SearchByCode(_scanLayout.Entry.Text);
                _scanLayout.Entry.Text = string.Empty;
            }
        }

        /// <summary>
        /// Input from a keyboard wedge searches without setting _scanBoxUsed, so it does not
        /// trigger refocusing.
        /// </summary>
        private async void OnScanBoxTextChanged(object sender, string e)
        {
            await SearchByCode(e);
        }

        /// <summary>
        /// Works once per typed search: focus returns to the box and the flag is cleared until the
        /// next typed search sets it again.
        /// </summary>
        public void FocusScanBox()
        {
            if (this._scanBoxUsed)
            {
                this._scanLayout.FocusEntry();
                this._scanBoxUsed = false;
            }
        }

        /// <summary>
        /// The listener runs only while this page is showing, which keeps it from handling scans
        /// meant for pages pushed on top of it.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            this._scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            this._scannerListener.Stop();
        }

        #endregion Scanning

        #region Notes

        /// <summary>
        /// Pre-fills the prompt with the current notes. Cancelling leaves Notes unchanged, and
        /// accepting replaces them even with empty text.
        /// </summary>
        private async Task ShowPrompt()
        {
            var result = await UserDialogs.Instance.PromptAsync(UserDialogsConfigFactory.NotesConfig(text: ViewModel.Notes));

            if (result.Ok)
            {
                ViewModel.Notes = result.Text;
            }
        }

        #endregion Notes

        #region Capture Attachment

        /// <summary>
        /// The returned button text is matched against the same literals offered in the sheet.
        /// Cancel or dismissing the sheet falls through to default, and nothing happens.
        /// </summary>
        private async void OnAttachement(object sender, EventArgs e)
        {
            List<string> lAction = new List<string> { "Take Photo", "Upload Photo" };
            var response = await DisplayActionSheet(null, "Cancel", null, lAction.ToArray());

            switch (response)
            {
                case "Take Photo":
                     // These async void methods are not awaited, so each one catches and reports
                     // its own errors.
                     TakePhoto(sender, e);
                     break;

                case "Upload Photo":
                     UploadPhoto(sender, e);
                     break;

                default:
                    break;
            }
        }

        private async void TakePhoto(object sender, EventArgs e)
        {
            try
            {
                // Stops with a toast unless the media plugin initialises and the device both has a
                // camera and supports taking photos.
                if (!await Plugin.Media.CrossMedia.Current.Initialize() ||
                !Plugin.Media.CrossMedia.Current.IsCameraAvailable || !Plugin.Media.CrossMedia.Current.IsTakePhotoSupported)
                {
                    this.ShowToast("FAILED: Camera is unavailable");
                    return;
                }

                // Takes a full-size photo with the rear camera, without saving it to the album.
                var file = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                {
                    SaveToAlbum = false,
                    PhotoSize = Plugin.Media.Abstractions.PhotoSize.Full,
                    DefaultCamera = Plugin.Media.Abstractions.CameraDevice.Rear,
                    Name = "attachment.jpg"
                });

                // A null file means no photo came back, and the method ends quietly.
                if (file != null)
                {
                   await SaveWithSummary(file);
                }
            }
            catch
            {
                this.ShowToast("ERROR: Unable to complete operation");
            }
        }

        private async void UploadPhoto(object sender, EventArgs e)
        {
            try
            {
                // The result of Initialize is not checked here. Only support for picking photos
                // decides whether the picker opens.
                await Plugin.Media.CrossMedia.Current.Initialize();
                if (!Plugin.Media.CrossMedia.Current.IsPickPhotoSupported)
                {
                    await DisplayAlert("Error", "This is not supported on your device.", "OK");
                    return;
                }

                var file = await Plugin.Media.CrossMedia.Current.PickPhotoAsync(new Plugin.Media.Abstractions.PickMediaOptions
                {
                    PhotoSize = Plugin.Media.Abstractions.PhotoSize.Full
                });

                if (file != null)
                {
                    await SaveWithSummary(file);
                }
            }
            catch
            {
                this.ShowToast("ERROR: Unable to complete operation");
            }
        }

        private async Task SaveWithSummary(Plugin.Media.Abstractions.MediaFile mediaFile)
        {
            // The seed result makes the loop run at least once, and okCount counts how many
            // prompts have been shown.
            PromptResult summaryInput = new(true, "");
            int okCount = 0;

            // The media file is disposed when the loop exits, whether the summary was saved or the
            // user cancelled.
            using (mediaFile)
            {
                // Loops until the user cancels or enters a non-blank summary, so an attachment is
                // never saved without one. The seed result (Ok = true, empty text) makes the first
                // pass run. If navigation is unavailable nothing changes and the loop waits until
                // it becomes available.
                while (summaryInput.Ok && string.IsNullOrWhiteSpace(summaryInput.Text))
                {
                    if (AppInfo.IsNavigationAvailable())
                    {
                        // okCount++ > 0 is false only on the first prompt, so later prompts are
                        // built with showRequired set after a blank entry was rejected.
                        PromptConfig config = UserDialogsConfigFactory.AttachmentSummaryConfig(showRequired: okCount++ > 0);
                        summaryInput = await Acr.UserDialogs.UserDialogs.Instance.PromptAsync(config);
                        if (summaryInput.Ok && !string.IsNullOrWhiteSpace(summaryInput.Text))
                        {
                            // A non-blank summary is saved and also ends the loop. For example, a
                            // blank first entry brings a second prompt with showRequired set, and
                            // entering "Cracked housing" there saves and exits.
                            await ViewModel.SaveAttachment(summaryInput.Text, mediaFile);
                        }
                        AppInfo.FinishedNavProcess();
                    }
                    else
                    {
                        // Frees the UI thread so the navigation in progress can finish.
                        await Task.Delay(100);
                    }
                }
            }
        }

        /// <summary>
        /// Opens the URI in the browser the system prefers. Any failure to launch is reported as a
        /// toast instead of being thrown.
        /// </summary>
        public async Task OpenBrowser(Uri uri)
        {
            try
            {
                await Xamarin.Essentials.Browser.OpenAsync(uri, Xamarin.Essentials.BrowserLaunchMode.SystemPreferred);
            }
            catch
            {
                ShowToast("ERROR: Unable to complete operation");
            }
        }
        #endregion Capture Attachment
    }
}
