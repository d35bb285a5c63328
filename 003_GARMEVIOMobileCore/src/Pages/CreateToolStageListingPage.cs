/*
 * Runs a modal list page for picking an existing entry, or for naming a new one of the kind given
 * by CreateToolType, and reports the result through SelectedCreateItem before closing itself.
 * Tapping a normal cell raises the event with that cell's Id and title. Tapping the cell whose Id
 * is Guid.Empty instead shows a hidden panel with a text entry and Cancel/Ok buttons, and Ok
 * raises the event with a null Id and the typed name. Init rebuilds the view model from the
 * constructor arguments and creates the controls, and InitBindings attaches handlers to those
 * controls.
 */
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Extensions;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Essentials;
namespace GARMEVIO.Mobile.Core.Pages
{
    public class CreateToolStageListingPage : BaseListingPage
    {
        private readonly CreateToolType _pageType;

        private string _pageCategory;
        public String PageCategory
        {
            get { return _pageCategory; }
            set
            {
                // The comparison is ordinal and case-sensitive. An identical value returns early,
                // so PropertyChanged is raised only on a real change.
                if (string.Equals(_pageCategory, value, StringComparison.Ordinal))
                    return;

                _pageCategory = value;
                OnPropertyChanged();

            }
        }
        /// <summary>
        /// The event fires just before PopModalAsync, so handlers run while this page is still on
        /// the modal stack.
        /// </summary>
        public event EventHandler<SelectedCreateItemEventArgs> SelectedCreateItem;
        /// <summary>
        /// A null Id means Ok was pressed and Name holds the typed text. A non-null Id is the
        /// tapped cell's Id, and Name is that cell's title.
        /// </summary>
        public class SelectedCreateItemEventArgs : EventArgs
        {
            public Guid? Id { get; set; }
            public string Name { get; set; }
        }

        private EButton _saveButton;
        private EButton _cancelButton;
        private EEntry _createEntry;

        private CreateToolStageSelectionViewModel ViewModel => BindingContext as CreateToolStageSelectionViewModel;

        private string _toolTypeChar;
        private ModelDataModel _createItem;
        /// <summary>
        /// The arguments are only stored here; they reach the view model when Init creates it.
        /// </summary>
        public CreateToolStageListingPage(CreateToolType pageType, ModelDataModel createItem = null, string toolTypeChar = null)
        {
            _pageType = pageType;
            _createItem = createItem;
            _toolTypeChar = toolTypeChar;

            InitBase();
        }

        public override void Init()
        {
            BindingContext = new CreateToolStageSelectionViewModel( _pageType, _createItem, _toolTypeChar);

            // The placeholder puts the name of the CreateToolType enum member into the prompt
            // text.
            _createEntry = new EEntry() { Placeholder = $"Enter {_pageType} Name", PlaceholderColor = AppInfo.Material.Colour.Brand };
            _saveButton = new EButton()
            {
                Text = "Ok",
                BackgroundColor = AppInfo.Material.Colour.Transparent,
                TextColor = AppInfo.Material.Colour.ComplimentaryColour,
                WidthRequest = AppInfo.Material.Size.ButtonWidthExtraSmall,
                HeightRequest = AppInfo.Material.Size.ButtonHeightMedium

            };
            _cancelButton = new EButton()
            {
                Text = "Cancel",
                BackgroundColor = AppInfo.Material.Colour.Transparent,
                TextColor = AppInfo.Material.Colour.ComplimentaryColour,
                WidthRequest = AppInfo.Material.Size.ButtonWidthSmall,
                HeightRequest = AppInfo.Material.Size.ButtonHeightMedium
            };

            // Cancel is added before Ok, so with End alignment Ok sits at the right edge of the
            // row.
            EStackLayout row = new EStackLayout()
            {
                Spacing = AppInfo.Material.Size.PaddingSmall,
                HorizontalOptions = LayoutOptions.End,
                Orientation = StackOrientation.Horizontal,
                Children = { _cancelButton, _saveButton },
            };


            EStackLayout page = new EStackLayout()
            {
                Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
                BackgroundColor = AppInfo.Material.Colour.PrimaryBackground,
                Children = { _createEntry, row },
            };

            EBoxView emptyLayout = new EBoxView() { BindingContext = this};

            // The panel starts hidden, and GotoItem shows it only when the create cell is tapped.
            SpecialView = new EStackLayout()
            {
                IsVisible = false,
                Children = { page, emptyLayout }

            };
        }

        protected override void InitBindings()
        {
            base.InitBindings();
            // The handlers use the buttons created in Init, so Init must have run first. Cancel
            // closes the modal without raising SelectedCreateItem.
            _cancelButton.Clicked += async (s, e) =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    await Navigation.PopModalAsync();

                    AppInfo.FinishedNavProcess();

                }
            };
            _saveButton.Clicked += (s, e) =>
            {
                SaveNewItem(_createEntry.Text);
            };
        }
        
        internal override async void GotoItem(CardViewCellModel cellModel)
        {
            // Guid.Empty marks the create-new cell rather than a real item. The panel's height is
            // one small cell plus one medium button height plus 10, which leaves room for the
            // entry above the button row.
            if (cellModel.Id == Guid.Empty)
            {
                SpecialView.HeightRequest = AppInfo.Material.Size.CellHeightSmall + AppInfo.Material.Size.ButtonHeightMedium + 10;
                SpecialView.IsVisible = true;
                // The search text becomes the starting name. The search bar and pull-to-refresh
                // stay off while the panel is open.
                _createEntry.Text = _searchBar.Text;
                _searchBar.IsVisible = false;
                _listView.IsPullToRefreshEnabled = false;
                _createEntry.Focus();
                ViewModel.AddRemoveLayoutCell(false);
                return;
            }
            
            // If navigation is not available, the tap is ignored, and FinishedNavProcess is
            // reached only after this check passes.
            if (AppInfo.IsNavigationAvailable())
            {
                SelectedCreateItem?.Invoke(this, new SelectedCreateItemEventArgs() { Id = cellModel.Id, Name = cellModel.Title });

                await Navigation.PopModalAsync();

                // After the pop, InvokePageClosed is raised with a null argument, and then
                // FinishedNavProcess is called.
                InvokePageClosed(this, null);
                AppInfo.FinishedNavProcess();
            }
        }

        private async void SaveNewItem(string itemName)
        {
            // The entry text is passed on exactly as it is, even when null or empty. The null Id
            // lets listeners tell a new name from a picked item.
            if (AppInfo.IsNavigationAvailable())
            {
                SelectedCreateItem?.Invoke(this, new SelectedCreateItemEventArgs()
                { Id = null, Name = itemName });

                await Navigation.PopModalAsync();
                AppInfo.FinishedNavProcess();
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
