/*
 * Wraps a fixed set of scanned items as grouped cards for the user to choose from. The constructor
 * stores each item under a newly generated Guid. Refresh builds one card per item and uses that
 * Guid as the card's Id. GetScannedItemModel maps a selected card's Id back to its scanned item.
 * Nothing is fetched: the data comes only from the constructor argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class ModelItemViewModel : BaseListingViewModel
    {
        private readonly Dictionary<Guid, ScannedItemModel> _scannedItems;

        public ModelItemViewModel(IEnumerable<ScannedItemModel> scannedItems)
        {
            // Assigned first, because Refresh enumerates this dictionary and would fail on a null
            // field.
            _scannedItems = LoadScannedModels(scannedItems);
            InitBase();
        }

        /// <summary>
        /// Keys are fresh Guids rather than anything taken from the item, so an item passed twice
        /// gets two separate entries. Null or empty input gives an empty dictionary.
        /// </summary>
        private Dictionary<Guid, ScannedItemModel> LoadScannedModels(IEnumerable<ScannedItemModel> scannedItems)
        {
            Dictionary<Guid, ScannedItemModel> scannedModels = new Dictionary<Guid, ScannedItemModel>();

            if (scannedItems != null && scannedItems.Any())
            {
                foreach (ScannedItemModel item in scannedItems)
                {
                    scannedModels.Add(Guid.NewGuid(), item);
                }
            }

            return scannedModels;
        }

        internal override async void Init()
        {
            Title = "Multiple items/models found";
            IsGrouped = true;

            await AndroidModalDelay();

            await Refresh();
        }

        /// <summary>
        /// An unknown key, such as an Id from another listing, returns null instead of throwing.
        /// </summary>
        public ScannedItemModel GetScannedItemModel(Guid key)
        {
            if (_scannedItems.TryGetValue(key, out var model))
            {
                return model;
            }

            return null;
        }

        public override Task Refresh()
        {
            RefreshCalls++;
            IsLoading = true;

            // Cards are built only when no other counted refresh is in progress.
            if (RefreshCalls == 1)
            {
                foreach (var scannedItemModel in _scannedItems)
                {
                    var item = scannedItemModel.Value;

                    Items.Add(new CardViewCellModel
                    {
                        Title = item.Description,
                        Detail = (item.ManufacturerName + item.ModelName.PrefixComma() + item.ModelName).TrimStartPrefixComma(),
                        GroupedBy = item.CategoryName,
                        Value = item.ItemTypeName,
                        ImageUrl = item.Image,
                        Id = scannedItemModel.Key,
                        DefaultNoImage = item.Type.ToItemType().DefaultNoItemImage(),
                        IsTransferable = item.IsTransferable,
                        LabelClassId = item.ItemTypeName,
                    });
                }
                // Groups is rebuilt once from all of Items after the loop, not once per card.
                Groups = Items.ToGroupedCollection();
            }

            IsLoading = false;
            RefreshCalls--;
            // Nothing here is awaited, so the task is already complete when it is returned.
            return Task.CompletedTask;
        }
    }
}
