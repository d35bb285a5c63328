/*
 * Shows one tool model's details as a header above a grouped list, and lets users with edit rights
 * change its manufacturer, model name, category, description and manufacturer UPC. A
 * ModelDetailViewModel built from the model id drives the page: the header binds to its properties
 * and the list to its Sections. The action sheet and the Android floating button lead to creating
 * items from the model, starting quantity tracking or viewing attachments. Edit mode swaps the
 * More item for Cancel and Save and sends list taps to per-field editors. Each editor writes both
 * the view model and the matching row, and edit mode ends once the view model reverts or saves.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Pages.Tools;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class ModelDetailPage : BasePage
    {
        //Controls
        ToolDetailHeader _toolHeader;
        EListView _listView;

        readonly Guid _modelId;
        /// <summary>
        /// Optional and may be null; it is only handed on to CreateToolMoreInfoPage when adding a
        /// unique item from this model.
        /// </summary>
        readonly Func<Guid, Task> _linkTagCallback;

        /// <summary>
        /// The action item belongs in ToolbarItems only outside edit mode, and Cancel and Save only
        /// inside it; SetEditMode moves these same instances in and out.
        /// </summary>
        ToolbarItem _actionToolbarItem, _cancelEditToolbarItem, _saveEditToolbarItem;
        EFloatingButton _addFab;

        /// <summary>
        /// One prompt instance is reused for every scannable text entry on the page.
        /// </summary>
        ScannableTextPrompt _scannablePrompt;

        /// <summary>
        /// Null when BindingContext is not a ModelDetailViewModel; the members below dereference it
        /// without checks, so they rely on Init having set it.
        /// </summary>
        ModelDetailViewModel ViewModel => BindingContext as ModelDetailViewModel;

        public ModelDetailPage(Guid modelId, Func<Guid, Task> linkTagCallback = null)
        {
            // Init reads _modelId to build the view model, so both fields are stored before
            // InitBase.
            _modelId = modelId;
            _linkTagCallback = linkTagCallback;
            _scannablePrompt = new ScannableTextPrompt();

            InitBase();
        }

        public override void Init()
        {
            BindingContext = new ModelDetailViewModel(_modelId);
        }

        protected override void InitVisual()
        {
            if (ViewModel.UserCanEditItem)
            {
                // Only users who can edit get the More item, and with it the action sheet that
                // leads into edit mode.
                _actionToolbarItem = AddToolbarItem("", "MoreIcon.png", true, ShowActions, "MoreToolbarIcon");
            }

            _cancelEditToolbarItem = AddToolbarItem("Cancel", "", true, CancelEdit, "CancelToolbarItem");
            _saveEditToolbarItem = AddToolbarItem("Save", "", true, SaveEdit, "SaveToolbarItem");

            // Cancel and Save are created here but removed at once, so SetEditMode can add these
            // exact instances back when editing starts.
            ToolbarItems.Remove(_cancelEditToolbarItem);
            ToolbarItems.Remove(_saveEditToolbarItem);

            _toolHeader = new ToolDetailHeader(0.33f, true);

            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = new RowItemTemplateSelector(),
                HasUnevenRows = true,
                Scrollable = true,
                IsGroupingEnabled = true,
                GroupHeaderTemplate = new DataTemplate(typeof(HeaderViewCell)),
                FooterTemplate = new DataTemplate(typeof(FooterViewCell))
            };

            var stack = new StackLayout
            {
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Children =
                        {
                            _toolHeader,
                            _listView
                        }
            };

            // Proportional flags with bounds (0, 0, 1, 1) make the stack fill the whole absolute
            // layout.
            AbsoluteLayout.SetLayoutFlags(stack, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(stack, new Rectangle(0, 0, 1, 1));

            _addFab = new EFloatingButton
            {
                ImageName = AppInfo.Material.Icons.AddFab,
                Opacity = 1,
                Clicked = (sender, args) =>
                {
                    // Unique items get a new item created from this model; any other tracking kind
                    // starts quantity tracking instead.
                    if (ViewModel.ItemType.ToItemTracking() == ItemTracking.UniqueItem)
                    {
                        AddItemFromModel();
                    }
                    else
                    {
                        TrackNewQuantityItemForModel();
                    }
                },
            };

            AbsoluteLayout.SetLayoutFlags(_addFab, AbsoluteLayoutFlags.PositionProportional);
            // Position (1, 1) with proportional positioning and auto size pins the button to the
            // bottom-right corner at its natural size.
            AbsoluteLayout.SetLayoutBounds(_addFab, new Rectangle(1, 1, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));

            var absolute = new AbsoluteLayout
            {
                Children = { stack }
            };

            //Only use floating button for android
            if (Device.RuntimePlatform == Device.Android)
            {
                absolute.Children.Add(_addFab);
            }

            Content = absolute;
        }

        protected override void InitBindings()
        {
            _toolHeader.SetBinding(ToolDetailHeader.ItemLabelProperty, "ItemName");
            _toolHeader.SetBinding(ToolDetailHeader.ManufacturerModelLabelProperty, "ManufacturerModel");
            _toolHeader.SetBinding(ToolDetailHeader.CategoryLabelProperty, "Category");
            _toolHeader.SetBinding(ToolDetailHeader.ItemTypeProperty, "ItemTypeName");
            _toolHeader.SetBinding(ToolDetailHeader.ItemNotesProperty, "ItemNotes");
            _toolHeader.SetBinding(ToolDetailHeader.ImageURLProperty, "ImageUrl");
            _toolHeader.SetBinding(ToolDetailHeader.OverlayImageURLProperty, "OverlayImageUrl");
            // The overlay image shows only while IsEditing is true.
            _toolHeader.SetBinding(ToolDetailHeader.OverlayImageVisibleProperty, nameof(ViewModel.IsEditing));

            if (Device.RuntimePlatform == Device.Android)
            {
                // The button is only added to the layout on Android, so its visibility binding is
                // only set there too.
                _addFab.SetBinding(IsVisibleProperty, nameof(ViewModel.FloatingButtonVisible));
            }

            _toolHeader.ImageTapped += (s, e) =>
            {
                // Without a camera the error appears on every tap; with a camera, taps do nothing
                // outside edit mode.
                if (ViewModel.HasCamera)
                {
                    if (ViewModel.IsEditing)
                    {
                        ShowImageActions();
                    }
                }
                else
                {
                    ShowAlert("Cannot scan items as this device does not have a camera", "Error");
                }
            };

            _listView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "Sections");
            _listView.ItemSelected += OnSelectedItemChanged;
        }

        /// <summary>
        /// In edit mode a tapped row opens that field's editor; otherwise only a linked item row
        /// acts, opening that item's detail page.
        /// </summary>
        async void OnSelectedItemChanged(object sender, SelectedItemChangedEventArgs args)
        {
            var listView = (ListView)sender;

            // Clearing SelectedItem at the end raises ItemSelected again with a null item; this
            // check returns early for that case and for rows that are not BaseCellModel.
            if (!(listView.SelectedItem is BaseCellModel item))
                return;

            if (ViewModel.IsEditing)
            {
                await GotoItem(item);
            }
            else if (item is ItemDetailLinkedCellModel cell && AppInfo.IsNavigationAvailable())
            {
                await NavigateTo(new ItemDetailPage(cell.Id, ViewModel.ItemType), false, true);
                AppInfo.FinishedNavProcess();
            }

            // Clearing the selection lets the same row be tapped again.
            listView.SelectedItem = null;
        }

        async void AddItemFromModel()
        {
            // As with the other navigations on this page, the push is wrapped in
            // IsNavigationAvailable and followed by FinishedNavProcess.
            if (AppInfo.IsNavigationAvailable())
            {
                // Passes the tracking kind, the model id and the link callback, so the new unique
                // item is created from this model.
                await NavigateTo(new CreateToolMoreInfoPage(ViewModel.ItemType.ToItemTracking(), ViewModel.ModelId, true, _linkTagCallback), false, true);
                AppInfo.FinishedNavProcess();
            }
        }

        async void TrackNewQuantityItemForModel()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                // Uses the other constructor, passing item type, item id and model id, and no link
                // callback.
                await NavigateTo(new CreateToolMoreInfoPage(ViewModel.ItemType, ViewModel.ItemId, ViewModel.ModelId), false, true);
                AppInfo.FinishedNavProcess();
            }
        }

        async void ViewAttachments()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                await Navigation.PushAsync(new AttachmentListingPage(ViewModel.ModelId, false));
                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// Asks for camera permission first; if CameraState is false or TakePicture returns null,
        /// SetImage is never called and the image stays as it was.
        /// </summary>
        async Task ShowImageActions()
        {
            HideOverlayLayer();

            Plugin.Media.Abstractions.MediaFile imageFile = null;

            await ViewModel.GetMarshMallowCameraPermisison();

            if (ViewModel.CameraState)
            {
                imageFile = await ViewModel.TakePicture();
            }

            if (imageFile != null)
            {
                await ViewModel.SetImage(imageFile);
            }
        }

        async void ShowActions()
        {
            HideOverlayLayer();

            // The options are the view model's Actions, shown as their display text.
            string action = await DisplayActionSheet(null, "Cancel", null,
                ViewModel.Actions.Select(x => x.ToEnumText()).ToArray());

            // The chosen text, with its spaces removed, is parsed back into ModelDetailPageAction;
            // text that fails to parse, or that matches no case below (such as Cancel), does
            // nothing.
            if (Enum.TryParse(action.RemoveSpaces(), out ModelDetailPageAction selectedType))
            {
                switch (selectedType)
                {
                    case ModelDetailPageAction.EditModelDetails:
                        SetEditMode(true);
                        break;
                    case ModelDetailPageAction.AddItemsToYourInventoryUsingThisModel:
                        AddItemFromModel();
                        break;
                    case ModelDetailPageAction.StartInventoryTrackingForThisItem:
                        TrackNewQuantityItemForModel();
                        break;
                    case ModelDetailPageAction.ViewAttachments:
                        ViewAttachments();
                        break;
                }
            }
        }

        /// <summary>
        /// Toolbar items are swapped only when the mode actually changes, so repeated calls with
        /// the same value add no duplicates; the view model, cells and header tap state are set on
        /// every call.
        /// </summary>
        void SetEditMode(bool editMode)
        {
            if (editMode && !ViewModel.IsEditing)
            {
                ToolbarItems.Remove(_actionToolbarItem);
                ToolbarItems.Add(_cancelEditToolbarItem);
                ToolbarItems.Add(_saveEditToolbarItem);
            }
            else if (!editMode && ViewModel.IsEditing)
            {
                ToolbarItems.Remove(_cancelEditToolbarItem);
                ToolbarItems.Remove(_saveEditToolbarItem);
                ToolbarItems.Add(_actionToolbarItem);
            }

            ViewModel.IsEditing = editMode;
            ViewModel.SetCellsEditMode(editMode);
            _toolHeader.SetImageTapEnabled(editMode);
        }

        /// <summary>
        /// Only the five form row types below open an editor; any other row falls through and
        /// nothing happens.
        /// </summary>
        public async Task GotoItem(BaseCellModel item)
        {
            switch (item)
            {
                case FormRowViewCellModel cell when cell.ItemCellType == ItemDetailCellType.Manufacturer:
                    await ChangeManufacturer();
                    break;
                case FormRowViewCellModel cell when cell.ItemCellType == ItemDetailCellType.Model:
                    await ChangeModel();
                    break;
                case FormRowViewCellModel cell when cell.ItemCellType == ItemDetailCellType.Category:
                    await ChangeCategory();
                    break;
                case FormRowViewCellModel cell when cell.ItemCellType == ItemDetailCellType.Description:
                    await ChangeDescription();
                    break;
                case FormRowViewCellModel cell when cell.ItemCellType == ItemDetailCellType.ManufacturerUpc:
                    await ChangeManufacturerUpc();
                    break;
            }
        }

        /// <summary>
        /// Walks Sections in order, updates only the first row whose ItemCellType matches, then
        /// returns; a null value keeps the row's current text. For example, SetCellValue(Category,
        /// null) leaves the category row unchanged.
        /// </summary>
        void SetCellValue(ItemDetailCellType cellType, string value)
        {
            var sections = ViewModel.Sections.ToList();

            foreach (var s in sections)
            {
                foreach (var item in s)
                {
                    if (((FormRowViewCellModel)item).ItemCellType == cellType)
                    {
                        item.Value = value ?? item.Value;
                        return;
                    }
                }
            }
        }

        async Task ChangeManufacturer()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                var mfgListing = new CreateToolStageListingPage(CreateToolType.Manufacturer);

                // The handler is attached before navigating, so the choice made on the listing
                // page sets both the view model's name and id and the visible row.
                mfgListing.SelectedCreateItem += (s, e) =>
                {
                    ViewModel.ManufacturerName = e.Name;
                    ViewModel.ManufacturerId = e.Id;
                    SetCellValue(ItemDetailCellType.Manufacturer, e.Name);
                };

                await NavigateTo(mfgListing, true, true);
                AppInfo.FinishedNavProcess();
            }
        }

        async Task ChangeModel()
        {
            // The prompt is prefilled with the current model name.
            var textPromptConfig = UserDialogsConfigFactory.ModelNameConfig(ViewModel.ModelName);

            PromptResult promptResult = await UserDialogs.Instance.PromptAsync(textPromptConfig);

            // Only OK applies the text; OK on an empty entry stores an empty string, because
            // SetCellValue ignores only null.
            if (promptResult.Ok)
            {
                ViewModel.ModelName = promptResult.Text;
                SetCellValue(ItemDetailCellType.Model, promptResult.Text);
            }
        }

        /// <summary>
        /// Follows the same pattern as ChangeManufacturer: subscribe to the listing's selection,
        /// then navigate.
        /// </summary>
        async Task ChangeCategory()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                var catListing = new CreateToolStageListingPage(CreateToolType.Category);

                catListing.SelectedCreateItem += (s, e) =>
                {
                    ViewModel.Category = e.Name;
                    ViewModel.CategoryId = e.Id;
                    SetCellValue(ItemDetailCellType.Category, e.Name);
                };

                await NavigateTo(catListing, true, true);
                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// Follows the same pattern as ChangeManufacturer for the description, storing both its
        /// name and id.
        /// </summary>
        async Task ChangeDescription()
        {
            if (AppInfo.IsNavigationAvailable())
            {
                var descListing = new CreateToolStageListingPage(CreateToolType.Description);

                descListing.SelectedCreateItem += (s, e) =>
                {
                    ViewModel.Description = e.Name;
                    ViewModel.DescriptionId = e.Id;
                    SetCellValue(ItemDetailCellType.Description, e.Name);
                };

                await NavigateTo(descListing, true, true);
                AppInfo.FinishedNavProcess();
            }
        }

        async Task ChangeManufacturerUpc()
        {
            // A null result means the prompt was cancelled, so nothing changes.
            string manufacturerUpc = await PromptScannableText(UserDialogsConfigFactory.ManufacturerUpcConfig(ViewModel.ManufacturerUpc), ScanType.Barcode);

            if (manufacturerUpc != null)
            {
                ViewModel.ManufacturerUpc = manufacturerUpc;
                SetCellValue(ItemDetailCellType.ManufacturerUpc, manufacturerUpc);
            }
        }

        async Task<string> PromptScannableText(PromptConfig config, ScanType scanType)
        {
            var result = await _scannablePrompt.PromptAsync(config, scanType);
            // Maps a cancelled prompt to null, so callers test a single value.
            return result.Ok ? result.Text : null;
        }

        async void CancelEdit()
        {
            // IsBusy stays true while the view model reverts, and edit mode ends only after the
            // revert has finished.
            ViewModel.IsBusy = true;

            await ViewModel.CancelEditChanges();

            ViewModel.IsBusy = false;
            SetEditMode(false);
        }

        async void SaveEdit()
        {
            ViewModel.IsBusy = true;

            // Attributes are created before the model is saved, and edit mode ends only after both
            // calls complete.
            await ViewModel.CreateAttributes();
            await ViewModel.SaveModel();

            ViewModel.IsBusy = false;
            SetEditMode(false);
        }

        protected override async void OnAppearing()
        {
            // Data is reloaded only outside edit mode, so returning from a manufacturer, category
            // or description listing mid-edit does not call LoadData over unsaved changes.
            if (!ViewModel.IsEditing)
                await ViewModel.LoadData(true);

            base.OnAppearing();
        }
    }
}
