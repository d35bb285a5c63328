using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Newtonsoft.Json;
using GARMEVIO.Mobile.Core;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Pages;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Helpers
{
    /// <summary>
    /// Extension methods.
    /// Centralize common methods used in the application.
    /// </summary>
    public static class ExtensionMethods
    {
        /// <summary>
        /// ToTrackingMethod
        /// Convert string to tracking method or none
        /// </summary>
        public static TrackingMethod ToTrackingMethod(this string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return TrackingMethod.None;
            }

            // Enum.Parse throws on text that is not a TrackingMethod name; only null or empty
            // gives None.
            return (TrackingMethod)Enum.Parse(typeof(TrackingMethod), source);
        }

        /// <summary>
        /// ToItemType
        /// Convert string to item type or none
        /// </summary>
        public static ItemType ToItemType(this string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return ItemType.None;
            }

            // Enum.Parse throws on unknown names, unlike ToEntityType, which falls back silently.
            return (ItemType)Enum.Parse(typeof(ItemType), source);
        }

        /// <summary>
        /// ToItemTracking
        /// Convert item type to item tracking type
        /// </summary>
        public static ItemTracking ToItemTracking(this ItemType source)
        {
            switch (source)
            {
                case ItemType.None:
                    return ItemTracking.None;
                case ItemType.UniqueItem:
                    return ItemTracking.UniqueItem;
                case ItemType.MaterialItem:
                case ItemType.QuantityItem:
                    return ItemTracking.QuantityItem;
                // Item types not listed above are tracked as unique.
                default:
                    return ItemTracking.UniqueItem;

            }
        }

        /// <summary>
        /// ToItemTracking
        /// Convert the tool type to an item tracking type.
        /// </summary>
        public static ItemTracking ToItemTracking(this string source)
        {
            return source.ToItemType().ToItemTracking();
        }

        /// <summary>
        /// ToRequisitionStatus
        /// Convert the string value to request status.
        /// </summary>
        public static RequisitionStatus ToRequisitionStatus(this string source)
        {
            switch (source)
            {
                case "Draft":
                    return RequisitionStatus.Draft;
                case "Submitted":
                    return RequisitionStatus.Submitted;
                // The status text uses a space ("In Progress") while the enum member has none.
                case "In Progress":
                    return RequisitionStatus.InProgress;
                case "Completed":
                    return RequisitionStatus.Completed;
                // Matching is case sensitive, and null or unmatched text gives Unknown.
                default:
                    return RequisitionStatus.Unknown;
            }
        }

        /// <summary>
        /// ToReturnStatus
        /// Convert the string value to return status.
        /// </summary>
        public static ReturnStatus ToReturnStatus(this string source)
        {
            switch (source)
            {
                case "Draft":
                    return ReturnStatus.Draft;
                case "Submitted":
                    return ReturnStatus.Submitted;
                default:
                    return ReturnStatus.Unknown;
            }
        }

        /// <summary>
        /// IconImageForEntity
        /// Convert to image for entity.
        /// </summary>
        /// <returns>Icon image path</returns>
        public static string IconImageForEntity(this EntityType entityType, bool isStockpoint)
        {
            if (entityType == EntityType.Location)
            {
                // For locations the stockpoint flag picks the icon; other types fall back to the
                // default image.
                return isStockpoint ? "icon_forklift.png" : "icon_crane.png";
            }

            return entityType.DefaultNoItemImage();
        }

        /// <summary>
        /// ToTableViewCellLayout
        /// Create a table view cell layout.
        /// </summary>
        public static StackLayout ToTableViewCellLayout(this TableViewCellValueLabel valueLabel, string label)
        {
            var stackLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
            stackLayout.Children.Add(new TableViewCellTitleLabel { Text = label });
            // The title label is added before the value so it shows on the left.
            stackLayout.Children.Add(valueLabel);

            return stackLayout;
        }

        /// <summary>
        /// Convert BaseCellModel task to grouped cell collection
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<BaseCellModelCollection> ToGroupedCollection(this IEnumerable<BaseCellModel> source)
        {
            var tempCollection = new System.Collections.ObjectModel.ObservableCollection<BaseCellModelCollection>();

            // GroupBy keeps the order in which each key first appears and the order of items
            // within each group, so the sections follow the order of the source.
            var groupedCollection = source.GroupBy(x => x.GroupedBy);

            foreach (var group in groupedCollection)
            {
                BaseCellModelCollection tempList = new BaseCellModelCollection(group.Key);

                foreach (var item in group)
                {
                    tempList.Add(item);
                }

                tempCollection.Add(tempList);
            }

            return tempCollection;
        }

        /// <summary>
        /// Convert CardViewCellModel to grouped cell collection
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<CardViewCellModelCollection> ToGroupedCollection(this IEnumerable<CardViewCellModel> source)
        {
            var tempCollection = new System.Collections.ObjectModel.ObservableCollection<CardViewCellModelCollection>();

            var groupedCollection = source.GroupBy(x => x.GroupedBy);
            foreach (var group in groupedCollection)
            {
                CardViewCellModelCollection tempList = new CardViewCellModelCollection(group.Key);

                foreach (var item in group)
                {
                    tempList.Add(item);
                }

                tempCollection.Add(tempList);
            }

            return tempCollection;
        }


        /// <summary>
        /// Convert IEnumerable to ObservableCollection
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<T> ToCollection<T>(this IEnumerable<T> source)
        {
            var tempCollection = new System.Collections.ObjectModel.ObservableCollection<T>();

            // The source is enumerated once, and its items are copied into a new collection.
            foreach (T item in source)
            {
                tempCollection.Add(item);
            }
            return tempCollection;
        }

        /// <summary>
        /// Clone model data model instance
        /// </summary>
        public static ModelDataModel Clone(this ModelDataModel model)
        {
            // The deep copy goes through a JSON round trip, so only members that Json.NET
            // serializes are kept.
            return JsonConvert.DeserializeObject<ModelDataModel>(JsonConvert.SerializeObject(model));
        }

        /// <summary>
        /// IsNullOrEmpty
        /// To get rid of the syntax: string.IsNullOrEmpty(str)
        /// </summary>
        public static bool IsNullOrEmpty(this string str) => string.IsNullOrEmpty(str);

        /// <summary>
        /// HasValue
        /// Check for string not empty or null.
        /// </summary>
        public static bool HasValue(this string str) => !string.IsNullOrEmpty(str);

        /// <summary>
        /// ShrinkWrap
        /// Shrink a guid to first six from the left and last 4 from the right
        /// separated by three dots.
        /// </summary>
        public static string ShrinkWrap(this Guid id)
        {
            // The default "D" format gives 36 characters, so the result is 6 + 3 + 4 = 13
            // characters, for example "1a2b3c...9f0e".
            var theId = id.ToString();
            return $"{theId.Substring(0, 6)}...{theId.Substring(theId.Length - 4)}";
        }
    }
}
