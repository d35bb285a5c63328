/*
 * Narrows item search, listing and detail screens to a tag-linking workflow. Filter methods
 * replace the offered actions, lock the type picker to tools and prune results. Process methods
 * send the link-tag action to the delegate given at construction, keyed by item id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls.Segment;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.ViewModels.ItemDetail;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class LinkTagCustomItemSearch : IItemSearchCustomizer
    {
        /// <summary>
        /// Process methods compare with ==, so an action string must match these constants exactly,
        /// case included.
        /// </summary>
        private const string LinkTagAction = "Link Tag";
        private const string ViewDetailsAction = "View Details";

        /// <summary>
        /// May be null; the process methods then skip the call but still report the action as
        /// handled.
        /// </summary>
        public Func<Guid, Task> LinkTag { get; private set; }

        public LinkTagCustomItemSearch(Func<Guid, Task> _linkTag)
        {
            LinkTag = _linkTag;
        }

        #region Search Page
        /// <summary>
        /// Each segment whose text matches the Tools label, ignoring case, becomes selected and
        /// every other segment is disabled. Tools is returned whatever currentFilter was, even if
        /// no segment matched.
        /// </summary>
        public ToolTypeFilter FilterCategoryListingTypes(ESegmentControl typePicker, ToolTypeFilter currentFilter)
        {
            for (var i = 0; i < typePicker.Segments.Count; i++)
            {
                var option = typePicker.Segments[i];

                if (option.Equals(ExtensionHelpers.ToToolTypeEnumText(ToolTypeFilter.Tools), StringComparison.InvariantCultureIgnoreCase))
                {
                    typePicker.SelectedSegment = i;

                }
                else
                {
                    typePicker.EnableSegment(option, false);
                }
            }

            return ToolTypeFilter.Tools;
        }

        /// <summary>
        /// Location filtering is left unchanged.
        /// </summary>
        public EntityFilterType FilterLocationListingTypes(ESegmentControl typePicker, EntityFilterType currentFilter)
        {
            return currentFilter;
        }
        #endregion

        #region Item DetailList Page
        /// <summary>
        /// The incoming list is ignored, so only these two actions are ever offered.
        /// </summary>
        public List<string> FilterItemListingPageActions(List<string> actions)
        {
            return new List<string> { LinkTagAction, ViewDetailsAction };
        }

        /// <summary>
        /// Returns true only for Link Tag, whether or not a delegate is set. View Details and any
        /// other action return false.
        /// </summary>
        public async Task<bool> ProcessItemListingPageAction(string action, Guid itemId)
        {
            if (action == LinkTagAction)
            {
                if (LinkTag != null)
                {
                    await LinkTag(itemId);
                }

                return true;
            }

            return false;
        }
        #endregion

        #region Item Detail Page
        public List<ItemDetailPageAction> FilterItemDetailPageActions(List<ItemDetailPageAction> actions)
        {
            // The detail page offers only LinkTag, whatever the incoming list holds.
            return new List<ItemDetailPageAction> { ItemDetailPageAction.LinkTag };
        }

        public async Task<bool> ProcessItemDetailPageAction(ItemDetailPageAction action, ItemDetailViewModel detail)
        {
            if (action == ItemDetailPageAction.LinkTag)
            {
                if (LinkTag != null)
                {
                    // detail must be non-null here, since ItemId is read before the delegate runs.
                    await LinkTag(detail.ItemId);
                }

                return true;
            }

            return false;
        }
        #endregion

        #region Item Search Page
        public List<string> FilterItemSearchPageActions(List<string> actions)
        {
            return new List<string> { LinkTagAction, ViewDetailsAction };
        }

        public async Task<bool> ProcessItemSearchPageAction(string action, Guid itemId)
        {
            if (action == LinkTagAction)
            {
                if (LinkTag != null)
                {
                    await LinkTag(itemId);
                }

                return true;
            }

            return false;
        }
        #endregion

        #region Results
        public IEnumerable<ItemSummaryModel> FilterResults(IEnumerable<ItemSummaryModel> items)
        {
            // Keeps summaries whose ItemType equals "T" exactly. The filter is lazy and runs when
            // the result is enumerated.
            return items.Where(i => i.ItemType == "T");
        }

        public IEnumerable<SuggestionModel> FilterResults(IEnumerable<SuggestionModel> results)
        {
            // Keeps suggestions whose type name maps to UniqueItem through ToItemType.
            return results.Where(r => r.ItemTypeName.ToItemType() == ItemType.UniqueItem);
        }

        public List<ScannedItemModel> FilterScannedItems(List<ScannedItemModel> scannedItems)
        {
            // ToList builds a new list, and the caller's list is not modified.
            return scannedItems.Where(i => i.ItemTypeName.ToItemType() == ItemType.UniqueItem).ToList();
        }
        #endregion
    }
}
