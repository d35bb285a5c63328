/*
 * Item listing of the user's tools with a segmented picker over the view model's filters. Choosing
 * a segment sets CurrentFilter and resets the list with 25. The same customizer is passed to the
 * base page, the view model and every ItemDetailPage opened from here. When the view model raises
 * ItemInfoClicked, the page opens item details using the id and the item type converted from the
 * event's Value.
 */
using System;
using GARMEVIO.Mobile.Core.Controls;
using static GARMEVIO.Mobile.Core.AppInfo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Extensions;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Pages.Tools;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class MyToolsListingPage : ItemListingPage
    {
        ESegmentControl _typePicker;
        readonly IItemSearchCustomizer _customizer;

        MyToolListingViewModel ViewModel => BindingContext as MyToolListingViewModel;

        public MyToolsListingPage(IItemSearchCustomizer customizer) : base(customizer: customizer)
        {
            _customizer = customizer;
            InitBase();
        }


        public override void Init()
        {
            BindingContext = new MyToolListingViewModel(_customizer);

            _typePicker = new ESegmentControl()
            {
                OffTintColor = Material.Colour.SecondaryDark,
                TintColor = Material.Colour.Brand,
            };

            // Segment order matches ViewModel.Filters, so the segment index maps straight to
            // Filters[e].
            foreach (var item in ViewModel.Filters)
            {
                _typePicker.AddSegment(item.ToEntityEnumText(), true);
            }

            SpecialView = new EStackLayout
            {
                Children = { _typePicker }
            };
        }

        protected override void InitBindings()
        {
            base.InitBindings();
            // Navigation is guarded by IsNavigationAvailable, and FinishedNavProcess runs only
            // after the awaited navigation.
            ViewModel.ItemInfoClicked += async (s, e) =>
            {
                if (IsNavigationAvailable())
                {
                    await NavigateTo(new ItemDetailPage(e.Id, e.Value.ToItemType(), customizer: _customizer), false, true);
                    FinishedNavProcess();
                }
            };

            // This page has no scanner listener to keep in sync, so a filter change only updates
            // the view model and resets the list.
            _typePicker.SelectedSegmentChanged += (s, e) =>
            {
                ViewModel.CurrentFilter = ViewModel.Filters[e];
                ViewModel.Reset(25);
            };
        }
    }
}
