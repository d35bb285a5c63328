/*
 * Final step of the tool and item creation wizard, where the user fills in numbers, barcode, RFID,
 * assignment or stock location, and quantity, then saves. The three constructors decide which view
 * model Init builds. InitVisual picks which rows to show from the tracking type and whether a
 * model was passed in. InitBindings binds those rows to the view model and wires prompts, scanning
 * and the view model's save events. Values arrive from typed prompts, the camera, or a hardware
 * scanner listener that runs only while the page is visible and is paused while a prompt is open.
 * After a successful save, OnSaveSuccessful submits the tool and chooses where to navigate from
 * the returned id and the page's flags.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class CreateToolMoreInfoPage : BasePage
    {
        /// <summary>
        /// Tracking type; it selects the view model constructor, the visible rows and which
        /// bindings are set.
        /// </summary>
        readonly ItemTracking _pageType;
        /// <summary>
        /// Optional callback. It receives the new id after creation from an existing model, is
        /// handed to ModelDetailPage, and decides between pushing that page and replacing the
        /// master detail.
        /// </summary>
        readonly Func<Guid, Task> _linkTagCallback;
        LabelSelectorLayout _toolNumberSelectorLayout;
        LabelSelectorLayout _serialNumberSelectorLayout;
        LabelSelectorLayout _barCodeNumberSelectorLayout;
        LabelSelectorLayout _rfidNumberSelectorLayout;
        LabelSelectorLayout _assignmentSelectorLayout;
        LabelSelectorLayout _quantitySelectorLayout;
        LabelSelectorLayout _itemNumberSelectorLayout;
        XLabs.Forms.Controls.ImageButton _scannerImage;
        Guid _modelId;
        Guid _itemId;
        DataModels.ModelDataModel _model;
        ItemType _itemType;
        /// <summary>
        /// Chooses between the location search and the stock-location search for assignment, and
        /// selects the second success branch in OnSaveSuccessful.
        /// </summary>
        bool _fromExistingModel;
        ScannableTextPrompt _scannablePrompt;
        /// <summary>
        /// Hardware scanner input source; it is created in Init, started in OnAppearing and stopped
        /// in OnDisappearing and around every prompt.
        /// </summary>
        ScannerListener _scannerListener;

        CreateToolMoreInfoViewModel ViewModel => BindingContext as CreateToolMoreInfoViewModel;

        public CreateToolMoreInfoPage(ItemTracking pageType, Guid modelId, bool fromExistingModel = false, Func<Guid, Task> linkTagCallback = null)
        {
            _pageType = pageType;
            _linkTagCallback = linkTagCallback;
            _modelId = modelId;
            _fromExistingModel = fromExistingModel;
            InitBase();
        }

        /// <summary>
        /// Quantity-item form: the tracking type is always QuantityItem and _model stays null, so
        /// Init uses the item type/id/model id view model and InitVisual shows Stock Location and
        /// Quantity.
        /// </summary>
        public CreateToolMoreInfoPage(ItemType itemType, Guid itemId, Guid modelId)
        {
            _pageType = ItemTracking.QuantityItem;
            _itemType = itemType;
            _itemId = itemId;
            _modelId = modelId;
            InitBase();
        }

        /// <summary>
        /// Model-supplied form; with a non-null model and quantity or material tracking the page
        /// shows Item Number and Barcode instead.
        /// </summary>
        public CreateToolMoreInfoPage(ItemTracking pageType, ItemType itemType, DataModels.ModelDataModel model)
        {
            _pageType = pageType;
            _itemType = itemType;
            _model = model;
            InitBase();
        }

        public override void Init()
        {

            _scannerListener = new ScannerListener(true, true, false)
            {
                UseAsKeyboardWedge = true
            };

            _scannablePrompt = new ScannableTextPrompt();
            // A multiple-tag warning from the prompt goes through the same alert as one from the
            // listener.
            _scannablePrompt.WarnMultiple += ShowMultipleWarning;

            // Order matters: UniqueItem wins even when a model was passed. For example, the third
            // constructor with UniqueItem builds the model-id view model with _modelId left at
            // Guid.Empty, and the passed model is ignored. Otherwise a null model selects the
            // item-id form.
            if (_pageType == ItemTracking.UniqueItem)
            {
                BindingContext = new CreateToolMoreInfoViewModel(_pageType, _modelId);
            }
            else if (_model == null)
            {
                BindingContext = new CreateToolMoreInfoViewModel(_itemType, _itemId, _modelId);
            }
            else
            {
                BindingContext = new CreateToolMoreInfoViewModel(_pageType, _itemType, _model);
            }
        }

        protected override void InitVisual()
        {
            // The toolbar only calls Save; the responses to SaveFailed,
            // DupilcateNumberValidationFailed and SaveSuccessful are wired in InitBindings.
            AddToolbarItem("Save", "", true, () =>
            {
                ViewModel.Save();
            }, "SaveToolbarItem");

            _toolNumberSelectorLayout = new LabelSelectorLayout()
            {
                TitleLabelText = "Tool Number",
                RequiredInfoVisible = true
            };

            _serialNumberSelectorLayout = new LabelSelectorLayout()
            {
                TitleLabelText = "Serial Number"
            };

            _barCodeNumberSelectorLayout = new LabelSelectorLayout()
            {
                TitleLabelText = "Barcode",
                Padding = 0,
                WidthRequest = (AppInfo.DeviceSpec.ScreenSize.Width * 0.75)
            };

            _scannerImage = new XLabs.Forms.Controls.ImageButton
            {
                Source = AppInfo.Material.Icons.ScanIcon,
                BackgroundColor = AppInfo.Material.Colour.PrimaryBackground,
                Scale = 0.75
            };
            var barCodeLayout = new EStackLayout
            {
                WidthRequest = AppInfo.DeviceSpec.ScreenSize.Width,
                Padding = AppInfo.Material.Size.PaddingSmall,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    _barCodeNumberSelectorLayout,
                    _scannerImage
                }
            };

            _rfidNumberSelectorLayout = new LabelSelectorLayout()
            {
                TitleLabelText = "RFID Code",
            };

            _assignmentSelectorLayout = new LabelSelectorLayout()
            {
                TitleLabelText = "Assignment",
                RequiredInfoVisible = true
            };

            _quantitySelectorLayout = new LabelSelectorLayout
            {
                TitleLabelText = "Quantity"
            };

            _itemNumberSelectorLayout = new LabelSelectorLayout
            {
                TitleLabelText = "Item Number",
                RequiredInfoVisible = true
            };
            var defaultLayout = new EStackLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // Rows by case: UniqueItem gets tool number, serial, barcode, RFID and assignment, and
            // nothing more below because the else branch's inner test fails. Quantity or material
            // with no model gets Stock Location and Quantity. Quantity or material with a model
            // gets Item Number and Barcode.
            if (_pageType == ItemTracking.UniqueItem)
            {
                defaultLayout.Children.Add(_toolNumberSelectorLayout);
                defaultLayout.Children.Add(_serialNumberSelectorLayout);
                defaultLayout.Children.Add(barCodeLayout);
                defaultLayout.Children.Add(_rfidNumberSelectorLayout);
                defaultLayout.Children.Add(_assignmentSelectorLayout);
            }

            if (_model == null && (_pageType == ItemTracking.QuantityItem || _pageType == ItemTracking.MaterialItem))
            {
                // The same assignment control is reused and relabelled, so its bindings and click
                // handler serve both meanings.
                _assignmentSelectorLayout.TitleLabelText = "Stock Location";
                defaultLayout.Children.Add(_assignmentSelectorLayout);
                defaultLayout.Children.Add(_quantitySelectorLayout);
            }
            else
            {
                if (_pageType == ItemTracking.QuantityItem || _pageType == ItemTracking.MaterialItem)
                {
                    defaultLayout.Children.Add(_itemNumberSelectorLayout);
                    defaultLayout.Children.Add(barCodeLayout);
                }
            }

            Content = defaultLayout;
        }

        protected override void InitBindings()
        {
            _assignmentSelectorLayout.SetBinding(LabelSelectorLayout.DetailTextProperty, nameof(ViewModel.AssignmentName));
            _assignmentSelectorLayout.SetBinding(LabelSelectorLayout.DetailTextColorProperty, nameof(ViewModel.AssignmentTextColor));

            _barCodeNumberSelectorLayout.SetBinding(LabelSelectorLayout.DetailTextProperty, nameof(ViewModel.BarCode));
            _barCodeNumberSelectorLayout.SetBinding(LabelSelectorLayout.DetailTextColorProperty, nameof(ViewModel.BarCodeTextColor));

            // Both search pages report back through AssignmentSelected. The handler is attached
            // after the push, which relies on the selection arriving only after NavigateTo has
            // returned.
            _assignmentSelectorLayout.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    if (_fromExistingModel)
                    {
                        var assignmentSearch = new LocationSearchPage(false, false, false)
                        {
                            Title = "Locations"
                        };
                        await NavigateTo(assignmentSearch, true, true);
                        assignmentSearch.ItemSelected += AssignmentSelected;
                    }
                    else
                    {
                        var assignmentSearch = new StockpointSearchPage()
                        {
                            Title = "Stock Locations"
                        };
                        await NavigateTo(assignmentSearch, true, true);
                        assignmentSearch.ItemSelected += AssignmentSelected;
                    }
                    AppInfo.FinishedNavProcess();
                }
            };

            _scannerImage.Clicked += ScanWithCamera;
            // Camera results come through an inherited page event and take the same path as
            // hardware barcodes.
            CameraScannedBarcode += OnCameraScannedBarcode;

            _barCodeNumberSelectorLayout.Clicked += PromptBarcode;

            _serialNumberSelectorLayout.Clicked += PromptSerialNumber;
            _serialNumberSelectorLayout.SetBinding(LabelSelectorLayout.DetailTextProperty, nameof(ViewModel.SerialNumber));
            _serialNumberSelectorLayout.SetBinding(LabelSelectorLayout.DetailTextColorProperty, nameof(ViewModel.SerialNumberTextColor));

            // Tool number and RFID are bound only for unique items. Serial, barcode and assignment
            // are bound for every type, even where the row is not on screen.
            if (_pageType == ItemTracking.UniqueItem)
            {
                _toolNumberSelectorLayout.SetBinding(LabelSelectorLayout.DetailTextProperty, nameof(ViewModel.ToolNumber));
                _toolNumberSelectorLayout.SetBinding(LabelSelectorLayout.DetailTextColorProperty, nameof(ViewModel.ToolNumberTextColor));
                _rfidNumberSelectorLayout.SetBinding(LabelSelectorLayout.DetailTextProperty, nameof(ViewModel.RfidCode));
                _rfidNumberSelectorLayout.SetBinding(LabelSelectorLayout.DetailTextColorProperty, nameof(ViewModel.RfidCodeTextColor));

                _toolNumberSelectorLayout.Clicked += async (s, e) =>
                {
                    await ShowPrompt(PromptCategory.ToolNumber);
                };

                _rfidNumberSelectorLayout.Clicked += PromptRfid;
            }
            
            if (_pageType == ItemTracking.QuantityItem || _pageType == ItemTracking.MaterialItem)
            {
                // The item number row is disabled whenever the view model reports the number as
                // not editable.
                _itemNumberSelectorLayout.SetBinding(LabelSelectorLayout.IsEnabledProperty, nameof(ViewModel.ItemNumberEditable));
                _itemNumberSelectorLayout.SetBinding(LabelSelectorLayout.DetailTextProperty, nameof(ViewModel.ItemNumber));
                _itemNumberSelectorLayout.SetBinding(LabelSelectorLayout.DetailTextColorProperty, nameof(ViewModel.ItemNumberTextColor));
                _quantitySelectorLayout.SetBinding(LabelSelectorLayout.DetailTextProperty, nameof(ViewModel.Quantity));
                _quantitySelectorLayout.SetBinding(LabelSelectorLayout.DetailTextColorProperty, nameof(ViewModel.QuantityTextColor));

                _itemNumberSelectorLayout.Clicked += async (s, e) => 
                {
                    await ShowPrompt(PromptCategory.ItemNumber);
                };

                _quantitySelectorLayout.Clicked += QuantityPrompt;

            }

            ViewModel.SaveFailed += (sender, args) =>
            {
                ShowAlert("Fields marked with '*' are required and must be filled in to proceed", "Error Saving");
            };

            ViewModel.DupilcateNumberValidationFailed += (sender, args) =>
            {
                // The duplicated value comes from the view model's DuplicateMessage.
                ShowAlert($"{ViewModel.DuplicateMessage} is already in used", "Duplicate Number");
            };

            ViewModel.SaveSuccessful += async (sender, args) =>
            {
                await OnSaveSuccessful();
            };

            _scannerListener.BarcodeScanned += OnScannedBarcode;
            _scannerListener.RfidsScanned += OnScannedRfids;
        }

        /// <summary>
        /// Runs only if navigation is free, and otherwise drops the event. The busy flag covers
        /// both SubmitTool and SaveUserNumber. The id is nullable, so a null result never equals
        /// Guid.Empty. For example, Guid.Empty with a model present skips the first branch. It then
        /// takes the second branch when coming from an existing model, or the third, which builds a
        /// detail page because Guid.Empty still has a value.
        /// </summary>
        async Task OnSaveSuccessful()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                ViewModel.IsBusy = true;

                var newToolOrModelId = await ViewModel.SubmitTool();
                await ViewModel.SaveUserNumber();

                ViewModel.IsBusy = false;

                if ((newToolOrModelId == Guid.Empty) && _model == null)
                {
                    await this.Navigation.PopAsync();

                    ShowAlert("New Tracking created", "Success");

                    // This pop branch and the next one pass RemovePages the same wizard page
                    // types, so the earlier steps are dropped along with this page.
                    RemovePages(false, typeof(CreateToolTypePage), typeof(CreateToolCategoryPage),  typeof(CreateToolManufacturerPage), typeof(CreateToolModelPage), typeof(CreateToolDescriptionPage), typeof(CreateToolMoreInfoPage));

                    AppInfo.FinishedNavProcess();
                }
                else if (_fromExistingModel && newToolOrModelId.HasValue)
                {
                    await this.Navigation.PopAsync();

                    ShowAlert("Tool Created", "Success");

                    RemovePages(false, typeof(CreateToolTypePage), typeof(CreateToolCategoryPage), typeof(CreateToolManufacturerPage), typeof(CreateToolModelPage), typeof(CreateToolDescriptionPage), typeof(CreateToolMoreInfoPage));

                    AppInfo.FinishedNavProcess();                    

                    // The callback runs after the wizard pages are removed and the navigation lock
                    // is released.
                    if (_linkTagCallback != null && newToolOrModelId != null && newToolOrModelId.HasValue)
                    {
                        await _linkTagCallback.Invoke(newToolOrModelId.Value);
                    }
                }
                else
                {
                    if (newToolOrModelId != null && newToolOrModelId.HasValue)
                    {
                        // The detail page is keyed by the view model's ModelId, not by the
                        // returned id.
                        var modelDetailPage = new ModelDetailPage(ViewModel.ModelId, _linkTagCallback);

                        if (_linkTagCallback != null)
                        {
                            await NavigateTo(modelDetailPage, false, true);
                        }
                        else
                        {
                            ((MasterPage) Application.Current.MainPage).Detail = new NavPage(modelDetailPage);
                        }

                        ShowToast("Tool Created", "Success", 5);

                        AppInfo.FinishedNavProcess();
                    }
                    else
                    {
                        ShowAlert("Unable to submit new item.", "Error");

                        AppInfo.FinishedNavProcess();
                    }
                }
            }
        }

        void OnScannedBarcode(object sender, ScannedBarcodeEventArgs e)
        {
            ViewModel.SetValuesForOption(PromptCategory.BarCode, e.Barcode);
        }

        void OnScannedRfids(object sender, ScannedRfIdsEventArgs e)
        {
            // Materialised once so the count and first element come from a single enumeration. An
            // empty scan does nothing, exactly one tag is stored, and several tags only raise the
            // warning without storing any.
            var rfids = e.Rfids.ToList();

            if (rfids.Any())
            {
                if (rfids.Count() == 1)
                {
                    ViewModel.SetValuesForOption(PromptCategory.RfidCode, rfids.First());
                }
                else
                {
                    ShowMultipleWarning(this, null);
                }
            }
        }

        void ShowMultipleWarning(object sender, EventArgs eventArgs)
        {
            // Dispatched to the main thread so the alert can be shown whichever thread raises the
            // warning.
            Device.BeginInvokeOnMainThread(async () => { await DisplayAlert(null, "Multiple RFID tags found, please try again.", "OK"); });
        }

        private void OnCameraScannedBarcode(object sender, CameraScannedBarcodeEventArgs e)
        {
            ViewModel.SetValuesForOption(PromptCategory.BarCode, e.Barcode);
        }

        async void PromptBarcode(object sender, EventArgs e)
        {
            await PromptScannableText(ViewModel.BarCodeNumberConfig(), PromptCategory.BarCode, ScanType.Barcode);
        }

        async void PromptRfid(object sender, EventArgs e)
        {
            await PromptScannableText(ViewModel.RfidNumberConfig(), PromptCategory.RfidCode, ScanType.Rfid);
        }

        async void PromptSerialNumber(object sender, EventArgs e)
        {
            await PromptScannableText(ViewModel.SerialNumberConfig(), PromptCategory.SerialNumber, ScanType.Barcode);
        }

        /// <summary>
        /// The listener is stopped while the prompt is open so scans reach the prompt rather than
        /// the view model. It restarts before the result is checked, so a cancelled prompt also
        /// resumes scanning.
        /// </summary>
        private async Task PromptScannableText(PromptConfig config, PromptCategory category, ScanType scanType)
        {
            _scannerListener.Stop();

            var result = await _scannablePrompt.PromptAsync(config, scanType);
            
            _scannerListener.Start();

            if (result.Ok)
            {
                ViewModel.SetValuesForOption(category, result.Text);
            }
        }

        void AssignmentSelected(object sender, ItemSelectedEventArgs args)
        {
            ViewModel.UpdateAssignmentSelected(args.Id, args.Name);
        }
        
        /// <summary>
        /// Only tool number and item number have typed prompts here; any other category returns
        /// without showing a dialog.
        /// </summary>
        async Task ShowPrompt(PromptCategory promptType)
        {
            PromptConfig config;

            switch (promptType)
            {
                case PromptCategory.ToolNumber: 
                    config = ViewModel.AddToolNumberConfig();
                    break;

                case PromptCategory.ItemNumber:
                    config = ViewModel.ItemNumberConfig();
                    break;

                default:
                    return;
            }

            var result = await UserDialogs.Instance.PromptAsync(config);

            if (result.Ok)
            {
                ViewModel.SetValuesForOption(promptType, result.Text);
            }
        }

        /// <summary>
        /// Same pause-and-resume pattern as the scannable prompts. A confirmed value is written
        /// straight to the view model's Quantity.
        /// </summary>
        async void QuantityPrompt(object sender, EventArgs e)
        {
            _scannerListener.Stop();

            var result = await QuantityPromptHelper.GetQuantity(this);

            _scannerListener.Start();

            if (result.OkPressed)
            {
                ViewModel.Quantity = result.Value;
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Paired with the stop in OnDisappearing, so scans are only taken while this page is
            // showing.
            _scannerListener.Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _scannerListener.Stop();
        }
    }
}
