/*
 * Drives the draft-return page, whose binding context is the view model held by the ReturnHelper
 * passed to its constructor. Focusing the "return to" or "return from" entry pushes a new
 * LocationSearchPage, and the item the user selects there is handed to the view model's
 * UpdateReturnTo or UpdateReturnFrom. Focusing the pick-up entry opens a date picker instead, and
 * the picked date is written back to the view model. Cancel, the toolbar item and Next are passed
 * to the helper. The hardware back button clears the AppInfo return flag before the default back
 * handling runs.
 */
using System;
using System.Linq;

using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DraftReturnPage : ContentPage
    {
        #region Fields

        /// <summary>
        /// Supplies the view model and performs the action-sheet and Next navigation for this page.
        /// </summary>
        readonly ReturnHelper _helper;

        #endregion

        #region Properties

        /// <summary>
        /// Uses "as", so this is null if BindingContext is set to another type, and the handlers
        /// below would then throw when they dereference it.
        /// </summary>
        DraftReturnViewModel ViewModel => BindingContext as DraftReturnViewModel;

        #endregion

        #region Constructors

        public DraftReturnPage(ReturnHelper helper)
        {
            InitializeComponent();

            _helper = helper;
            // Binds the helper's view model after the XAML is loaded, so that the bindings
            // declared in the XAML resolve against it.
            BindingContext = _helper.ViewModel;
        }

        #endregion

        async void CancelClicked(object sender, EventArgs e) => await ReturnHelper.CancelClicked(this);

        async void ToolbarItemClicked(object sender, EventArgs e)
        {
            await _helper.ShowActionsActionSheet(this, "");
        }

        void ShowReturnToToLocationSearch(Action<ItemSelectedEventArgs> onSelected)
        {
#pragma warning disable CS0618
            // Each focus builds a fresh search page, and the title is the only thing that tells
            // the "to" and "from" searches apart.
            AppInfo.TryNavigation(async () =>
            {
                var page = new LocationSearchPage(false, false, false)
                {
                    Title = "Return To"
                };

                // The handler is attached before the push, so any selection is routed to the
                // callback, and a null callback is ignored.
                page.ItemSelected += (_, args) => onSelected?.Invoke(args);

                await Navigation.PushAsync(page);
            });
#pragma warning restore
        }

        void ShowReturnFromLocationSearch(Action<ItemSelectedEventArgs> onSelected)
        {
#pragma warning disable CS0618
            AppInfo.TryNavigation(async () =>
            {
                var page = new LocationSearchPage(false, false, false)
                {
                    Title = "Return From"
                };

                page.ItemSelected += (_, args) => onSelected?.Invoke(args);

                await Navigation.PushAsync(page);
            });
#pragma warning restore
        }

        void SelectReturnTo(object sender, FocusEventArgs e)
        {
            if (sender is Entry entry)
            {
                // On Android the entry is made read-only only around the call that starts the
                // search, and is writable again as soon as that call returns.
                var isAndroid = Device.RuntimePlatform == Device.Android;
                if (isAndroid)
                {
                    entry.IsReadOnly = true;
                }

                ShowReturnToToLocationSearch(args => ViewModel.UpdateReturnTo(args));
                if (isAndroid)
                {
                    entry.IsReadOnly = false;
                }
            }
        }

        void SelectReturnFrom(object sender, FocusEventArgs e)
        {
            if (sender is Entry entry)
            {
                var isAndroid = Device.RuntimePlatform == Device.Android;
                if (isAndroid)
                {
                    entry.IsReadOnly = true;
                }

                ShowReturnFromLocationSearch(args => ViewModel.UpdateReturnFrom(args));
                if (isAndroid)
                {
                    entry.IsReadOnly = false;
                }
            }
        }

        void SelectPickUp(object sender, FocusEventArgs e)
        {
            if (sender is Entry entry)
            {
                var isAndroid = Device.RuntimePlatform == Device.Android;
                if (isAndroid)
                {
                    entry.IsReadOnly = true;
                }

                // Date picker must be called from main thread
                Device.BeginInvokeOnMainThread(() =>
                {
                    // With no stored date yet, the picker opens on the current date and time,
                    // which is also saved to the view model.
                    if (!ViewModel.PickUpDate.HasValue)
                    {
                        ViewModel.PickUpDate = DateTime.Now;
                    }

                    // Sets the picker to the stored date before focusing it, so it opens showing
                    // the current value.
                    PickUpDatePicker.Date = ViewModel.PickUpDate.Value;
                    PickUpDatePicker.Focus();
                });

                if (isAndroid)
                {
                    entry.IsReadOnly = false;
                }
            }
        }

        /// <summary>
        /// Completes the round trip begun in SelectPickUp by storing the chosen date in the view
        /// model.
        /// </summary>
        void PickUpDatePicker_DateSelected(object sender, DateChangedEventArgs e) => ViewModel.PickUpDate = e.NewDate;

        void NextClicked(object sender, EventArgs e) => _helper.NavigateNextButton(this);

        protected override bool OnBackButtonPressed()
        {
            // Clears the return flag only when the hardware back button is pressed, and not on the
            // cancel path.
            AppInfo.SetIsFromReturn(false);

            return base.OnBackButtonPressed();
        }
    }
}
