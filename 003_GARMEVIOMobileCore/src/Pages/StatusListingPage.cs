/*
 * Lists the statuses for one id and item type as cards, and lets the user pick one. Choosing a
 * card logs the choice and records it in StatusListingViewModel, then saves. On a successful save
 * the page pops and raises StatusChosen; if the save fails, the selection is reset and the page
 * stays open.
 */
using System;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class StatusListingPage : BasePage
    {
        /// <summary>
        /// Raised only after a successful save and the pop, carrying the chosen card's id.
        /// </summary>
        public event EventHandler<ItemSelectedEventArgs> StatusChosen;

        readonly Guid _id;
        readonly ItemType _itemType;

        //Controls
        EListView _listView;

        StatusListingViewModel ViewModel => BindingContext as StatusListingViewModel;

        public StatusListingPage(Guid id, ItemType itemType)
        {
            _id = id;
            _itemType = itemType;

            InitBase();
        }

        public override void Init()
        {
            BindingContext = new StatusListingViewModel(_id, _itemType);
        }

        protected override void InitVisual()
        {
            // Cancel pops without saving and without raising StatusChosen.
            AddToolbarItem("Cancel", "", false, () =>
            {
                if (AppInfo.IsNavigationAvailable())
                {
                    Navigation.PopAsync();
                    AppInfo.FinishedNavProcess();
                }
            }, "CancelToolbarItem");

            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                BackgroundColor = Color.Transparent,
            };

            Content = _listView;
        }

        protected override void InitBindings()
        {
            _listView.SetBinding(ItemsView<Cell>.ItemsSourceProperty, "Items");
            _listView.ItemTemplate = new DataTemplate(typeof(CardViewCell));

            _listView.ItemSelected += async (s, e) =>
            {
                if (e.SelectedItem is CardViewCellModel item && AppInfo.IsNavigationAvailable())
                {
                    ViewModel.LogAction(LogActionType.ItemSelect, $"Item: {item.Title} ID: {item.Id}");

                    // UpdateSelected reports whether a selection was made; when it is false, the
                    // event carries a single space instead of the card title, along with the same
                    // id.
                    bool selectionMade = ViewModel.UpdateSelected(item.Id);

                    if (await ViewModel.Save())
                    {
                        await Navigation.PopAsync();

                        StatusChosen?.Invoke(this, new ItemSelectedEventArgs
                        {
                            Value = selectionMade ? item.Title : " ",
                            Id = item.Id
                        });
                    }
                    else
                    {
                        // A failed save resets the selection by passing Guid.Empty.
                        ViewModel.UpdateSelected(Guid.Empty);
                    }

                    AppInfo.FinishedNavProcess();
                }
            };
        }
    }
}
