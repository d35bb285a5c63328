/*
 * Location list used to choose a pinned location. Tapping a card asks the view model to store it.
 * PinnedLocationChanged is raised with the card's id and title only when the view model reports
 * that it was added. The page then closes itself, by modal or normal pop, whether or not anything
 * changed.
 */
using System;
using GARMEVIO.Mobile.Core.Controls;
using static GARMEVIO.Mobile.Core.AppInfo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.ViewModels;
using Rg.Plugins.Popup.Extensions;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class PinnableLocationListingPage : BaseListingPage
    {
        /// <summary>
        /// Subscribers receive the location id and title only after SetPinnedLocation has returned
        /// true.
        /// </summary>
        public event EventHandler<PinnedLocationChangedEventArgs> PinnedLocationChanged;

        PinnableLocationListingViewModel ViewModel => BindingContext as PinnableLocationListingViewModel;

        public PinnableLocationListingPage() : base()
        {
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new PinnableLocationListingViewModel();
        }

        internal override async void GotoItem(CardViewCellModel model)
        {
            bool valueAdded = await ViewModel.SetPinnedLocation(model);

            if (valueAdded)
            {
                var eventArgs = new PinnedLocationChangedEventArgs(model.Id, model.Title);
                PinnedLocationChanged?.Invoke(this, eventArgs);
            }

            // The pop runs even when valueAdded is false, so the page always tries to close after
            // a tap.
            if (IsNavigationAvailable())
            {
                // IsModal decides which stack to pop, so the page closes correctly however it was
                // shown.
                if (IsModal)
                    await Navigation.PopModalAsync();
                else
                    await Navigation.PopAsync();
                FinishedNavProcess();
            }
        }
    }

    /// <summary>
    /// Event data that carries the pinned location's id and display text.
    /// </summary>
    public class PinnedLocationChangedEventArgs : EventArgs
    {
        public PinnedLocationChangedEventArgs(Guid locationId, string location)
        {
            LocationId = locationId;
            Location = location;
        }

        public Guid LocationId { get; }
        public string Location { get; }
    }
}
