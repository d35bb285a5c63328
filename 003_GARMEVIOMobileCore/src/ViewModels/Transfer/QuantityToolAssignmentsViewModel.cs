/*
 * Holds and loads the assignment list for one item, identified by the item id and type given to
 * the constructor. Reset clears the list and calls Refresh. Refresh fetches assignments from the
 * resolved ToolService and adds them on the main thread. RefreshCalls counts the fetches still in
 * flight, so that only an uncontested fetch adds its results. A tap on a template item comes in
 * through MessagingCenter and is sent on again with this view model as the sender.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using XLabs.Ioc;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Core.Templates;
using GARMEVIO.Mobile.Shared.Model;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels.Transfer
{
    public class QuantityToolAssignmentsViewModel : ExtendedBindableObject
    {
        /// <summary>
        /// Set once in the constructor from the resolver, and used by every Refresh.
        /// </summary>
        ToolService _toolService;
        Guid _itemId;
        ItemType _itemType;
        ObservableCollection<AssignmentModel> _items;
        int _refreshCalls;
        /// <summary>
        /// Backs IsRefreshing, while the similarly named _isRefreshing below backs IsLoading.
        /// </summary>
        bool isRefreshing;
        bool _isRefreshing;

        public QuantityToolAssignmentsViewModel(Guid itemId, ItemType itemType)
        {
            _itemId = itemId;
            _itemType = itemType;

            _toolService = Resolver.Resolve<ToolService>();
            Items = new ObservableCollection<AssignmentModel>();
            // The handler removes its own subscription after the first message, so only one
            // selection is forwarded per instance unless something subscribes again.
            MessagingCenter.Subscribe<QuantityToolAssignmentsTemplate>(this, "AssignmentModelSelected", (QuantityToolAssignmentsTemplate template) =>
            {
                var model = template.BindingContext as AssignmentModel;
                AssignmentModelSelected(model);
                MessagingCenter.Unsubscribe<QuantityToolAssignmentsTemplate>(this, "AssignmentModelSelected");
            });
        }
        public ObservableCollection<AssignmentModel> Items
        {
            get
            {
                return _items;
            }

            set
            {
                if (Equals(_items, value))
                    return;

                _items = value;
                OnPropertyChanged("Items");
                RaisePropertyChanged(() => Items);
            }
        }
        public int RefreshCalls
        {
            get
            {
                return _refreshCalls;
            }
            set
            {
                if (_refreshCalls == value)
                {
                    return;
                }

                _refreshCalls = value;
                OnPropertyChanged("RefreshCalls");
            }
        }
        public bool IsRefreshing
        {
            get
            {
                return isRefreshing;
            }
            set
            {
                if (isRefreshing == value)
                {
                    return;
                }
                isRefreshing = value;
                OnPropertyChanged("IsRefreshing");
            }
        }
        public bool IsLoading
        {
            get
            {
                return _isRefreshing;
            }
            set
            {
                if (_isRefreshing == value)
                {
                    return;
                }

                SetProperty(ref _isRefreshing, value);
                OnPropertyChanged("IsLoading");
            }
        }

        public async Task Reset()
        {
            // Clearing first matters because Refresh never clears Items and only appends to them.
            Items.Clear();

            await Refresh();
        }

        public async Task Refresh()
        {
            PagedResultSet<AssignmentModel> response;
            // With two overlapping calls, the first to finish sees 2 and skips adding, then drops
            // the count to 1. The second then sees 1 and adds its results, so the newest
            // overlapping fetch is the one whose results are kept.
            ++RefreshCalls;
            try
            {
                // IsLoading is set back to false once no refresh remains in flight.
                IsLoading = true;
                // Makes one call with fixed arguments 1 and 250, and only its Results are added.
                response = await _toolService.GetAssignments(_itemId, _itemType, 1, 250, true);
                if (response != null && RefreshCalls == 1)
                {
                    foreach (var item in response.Results)
                    {
                        // Each add is queued to the UI thread, so items may still appear after
                        // Refresh has returned.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            Items.Add(item);
                        });
                    }
                }
            }
            finally
            {
                // Decremented whether or not the fetch throws.
                --RefreshCalls;
                IsLoading = RefreshCalls > 0;
            }
        }


        internal void AssignmentModelSelected(AssignmentModel model)
        {
            // Because the sender type is this view model rather than the template, the
            // subscription in the constructor does not receive this message.
            MessagingCenter.Send(this, "AssignmentModelSelected", model);
        }
    }
}
