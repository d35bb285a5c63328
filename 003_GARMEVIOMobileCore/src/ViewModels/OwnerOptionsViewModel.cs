/*
 * Loads the owner options for one item and transfer source into a bindable list, and relays the
 * user's owner pick together with a chosen quantity. The constructor subscribes to the template's
 * "OwnerModelSelected" message and turns the tapped row and quantity into a
 * SelectedOwnerOptionsModel. It republishes that model under the same name with this view model as
 * sender, then unsubscribes, so only the first pick is relayed. Refresh and Reset share a counter
 * of in-flight loads, which drives IsLoading and decides which load may fill Items.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using XLabs.Ioc;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.DataModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class OwnerOptionsViewModel : ExtendedBindableObject
    {
        #region Private Bindable Properties

        private Guid _itemId;
        private Guid _transferFromId;
        private ToolService _toolService;

        private ObservableCollection<OwnerOptionsModel> _items;

        #endregion

        #region Constructor

        public OwnerOptionsViewModel(Guid itemId, Guid transferFromId)
        {
            _itemId = itemId;
            _transferFromId = transferFromId;

            _toolService = Resolver.Resolve<ToolService>();

            Items = new ObservableCollection<OwnerOptionsModel>();

            // MessagingCenter matches on sender type, so this handler hears only the template's
            // message. It does not hear the one OwnerModelSelected sends back out under the same
            // name with OwnerOptionsViewModel as sender.
            MessagingCenter.Subscribe<GARMEVIO.Mobile.Core.Templates.OwnerOptionsTemplate, int>(this, "OwnerModelSelected", (sender, quantity) =>
            {
                // A binding context that is not an OwnerOptionsModel leaves model null, and the
                // property reads below then throw.
                var model = (sender.BindingContext as OwnerOptionsModel);
                var selectedModel = new SelectedOwnerOptionsModel
                {
                    OwnerId = model.OwnerId,
                    InvKeyHash = model.InvKeyHash,
                    QuantityChosen = quantity
                };
                OwnerModelSelected(selectedModel);
                MessagingCenter.Unsubscribe<GARMEVIO.Mobile.Core.Templates.OwnerOptionsTemplate, int>(this, "OwnerModelSelected");
            });
        }

        #endregion

        #region Xaml-Bound Properties

        public ObservableCollection<OwnerOptionsModel> Items
        {
            get => _items;
            set
            {
                if (object.Equals(_items, value)) return;
                _items = value;
                OnPropertyChanged(nameof(Items));
                RaisePropertyChanged(() => Items);
            }
        }

        /// <summary>
        /// Counts Refresh calls still waiting on the service; IsLoading stays true while it is
        /// above zero.
        /// </summary>
        private int _refreshCalls;
        public int RefreshCalls
        {
            get => _refreshCalls;
            set
            {
                if (_refreshCalls == value) return;
                _refreshCalls = value;
                OnPropertyChanged(nameof(RefreshCalls));
            }
        }

        private bool _refreshing;
        public bool IsRefreshing
        {
            get => _refreshing;
            set
            {
                if (_refreshing == value) return;
                _refreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }

        private bool _isRefreshing;
        /// <summary>
        /// Hides the base member and is backed by _isRefreshing, which is separate from
        /// IsRefreshing; Refresh sets only this property.
        /// </summary>
        public new bool IsLoading
        {
            get { return _isRefreshing; }
            set
            {
                if (_isRefreshing == value)
                    return;

                SetProperty(ref _isRefreshing, value);
                OnPropertyChanged(nameof(IsLoading));

            }
        }
        #endregion

        #region Async Methods

        public async Task Reset()
        {
            // Clearing first matters because Refresh only appends, so reloading without it would
            // duplicate rows.
            Items.Clear();
            await Refresh();
        }

        public async Task Refresh()
        {
            RefreshCalls++;
            IsLoading = true;
            List<OwnerOptionsModel> results = await _toolService.GetOwnerOptions(_transferFromId, _itemId);

            if (results == null)
            {
                // A null result adds nothing, but IsLoading stays true if other loads are still
                // pending.
                RefreshCalls--;
                IsLoading = RefreshCalls > 0;
                return;
            }

            // Only a load that finishes with no other in flight fills the list. Example: calls A
            // and B overlap and the counter is 2. A finishes first, sees 2, discards its rows and
            // drops the counter to 1. B then sees 1 and adds its rows.
            if (RefreshCalls == 1)
            {
                foreach (var item in results)
                {
                    // Adds are queued to the UI thread, so they may land after Refresh has
                    // returned and IsLoading is already false.
                    Device.BeginInvokeOnMainThread(() =>
                {
                    Items.Add(item);
                });
                }
            }

            RefreshCalls--;
            IsLoading = RefreshCalls > 0;
        }

        #endregion

        internal void OwnerModelSelected(SelectedOwnerOptionsModel model)
        {
            MessagingCenter.Send<OwnerOptionsViewModel, SelectedOwnerOptionsModel>(this, "OwnerModelSelected", model);
        }
    }
}
