/*
 * A receipt line for data binding that stores each value in a backing field and raises a change
 * notice only when a setter receives a value different from the current one. The item type is held
 * once, as a one-letter code in ItemType, and ItemTypeEnum reads and writes that same code as an
 * enum. A change through either property also raises notices for the values computed from it,
 * DefaultImageUrl and ImageUrlToDisplay. ImageUrlToDisplay shows ImageUrl when it has text and
 * otherwise falls back to a default image chosen by item type.
 */
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using System;
using System.Runtime.CompilerServices;

namespace GARMEVIO.Mobile.Core.DataModels.View
{
    /// <summary>
    /// Each setter returns early on an equal value, so assigning the same data again raises no
    /// notices for bound views.
    /// </summary>
    public class ReceiptLineModel : ExtendedBindableObject
    {
        Guid _purchaseOrderId;
        public Guid PurchaseOrderId
        {
            get
            {
                return _purchaseOrderId;
            }
            set
            {
                if (_purchaseOrderId == value)
                    return;

                _purchaseOrderId = value;
#pragma warning disable CS0618 // Type or member is obsolete
                OnPropertyChanged("PurchaseOrderId");
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        Guid? _receiptItemId;
        public Guid? ReceiptItemId
        {
            get
            {
                return _receiptItemId;
            }
            set
            {
                // For a nullable Guid, null equals null, so null to null is skipped, while null to
                // a value or a value to null raises ReceiptItemId.
                if (_receiptItemId == value)
                    return;

                _receiptItemId = value;
#pragma warning disable CS0618 // Type or member is obsolete
                OnPropertyChanged("ReceiptItemId");
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        Guid _purchaseOrderLineId;
        public Guid PurchaseOrderLineId
        {
            get
            {
                return _purchaseOrderLineId;
            }
            set
            {
                if (_purchaseOrderLineId == value)
                    return;

                _purchaseOrderLineId = value;
#pragma warning disable CS0618 // Type or member is obsolete
                OnPropertyChanged("PurchaseOrderLineId");
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        Guid? _itemId;
        public Guid? ItemId
        {
            get
            {
                return _itemId;
            }
            set
            {
                if (_itemId == value)
                    return;

                _itemId = value;
#pragma warning disable CS0618 // Type or member is obsolete
                OnPropertyChanged("ItemId");
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        string _itemType;
        public string ItemType
        {
            get
            {
                return _itemType;
            }
            set
            {
                // String equality here compares characters, so "M" to "M" is skipped, but null to
                // an empty string counts as a change and notifies.
                if (_itemType == value)
                    return;

                _itemType = value;
#pragma warning disable CS0618 // Type or member is obsolete
                // ItemTypeEnum, DefaultImageUrl and ImageUrlToDisplay are all computed from
                // ItemType and have no fields of their own, so bound views only refresh them when
                // these names are raised.
                OnPropertyChanged("ItemTypeEnum");
                OnPropertyChanged("DefaultImageUrl");
                OnPropertyChanged("ImageUrlToDisplay");
                OnPropertyChanged("ItemType");
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        string _itemDescription;
        public string ItemDescription
        {
            get
            {
                return _itemDescription;
            }
            set
            {
                if (_itemDescription == value)
                    return;

                _itemDescription = value;
#pragma warning disable CS0618 // Type or member is obsolete
                OnPropertyChanged("ItemDescription");
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        int _quantityReceived;
        public int QuantityReceived
        {
            get
            {
                return _quantityReceived;
            }
            set
            {
                if (_quantityReceived == value)
                    return;

                _quantityReceived = value;
#pragma warning disable CS0618 // Type or member is obsolete
                OnPropertyChanged("QuantityReceived");
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        string _imageUrl;
        public string ImageUrl
        {
            get
            {
                return _imageUrl;
            }
            set
            {
                if (_imageUrl == value)
                    return;

                _imageUrl = value;
#pragma warning disable CS0618 // Type or member is obsolete
                // ImageUrlToDisplay reads ImageUrl, so a new URL must refresh it too. Clearing
                // ImageUrl makes it fall back to the default image.
                OnPropertyChanged("ImageUrlToDisplay");
                OnPropertyChanged("ImageUrl");
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        string _itemNumber;
        public string ItemNumber
        {
            get { return _itemNumber; }
            set
            {
                if (_itemNumber == value)
                    return;

                // ItemNumber, Barcode and SerialNumber store their value through SetProperty and
                // then also raise their own name with OnPropertyChanged.
                SetProperty(ref _itemNumber, value);
#pragma warning disable CS0618 // Type or member is obsolete
                OnPropertyChanged("ItemNumber");
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        string _barcode;
        public string Barcode
        {
            get { return _barcode; }
            set
            {
                if (_barcode == value)
                    return;

                SetProperty(ref _barcode, value);
#pragma warning disable CS0618 // Type or member is obsolete
                OnPropertyChanged("Barcode");
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        string _serialNumber;
        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (_serialNumber == value)
                    return;

                SetProperty(ref _serialNumber, value);
#pragma warning disable CS0618 // Type or member is obsolete
                OnPropertyChanged("SerialNumber");
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        public ViewModels.ItemType ItemTypeEnum
        {
            get
            {
                // The codes are matched exactly and are case-sensitive. "T" gives UniqueItem,
                // while "t", null or any other letter gives None.
                switch (ItemType)
                {
                    case "M":
                        return ViewModels.ItemType.MaterialItem;
                    case "T":
                        return ViewModels.ItemType.UniqueItem;
                    case "Q":
                        return ViewModels.ItemType.QuantityItem;
                    case "K":
                        return ViewModels.ItemType.Kit;
                    default:
                        return ViewModels.ItemType.None;
                }
            }

            set
            {
                // The check compares against the decoded current value. If ItemType holds an
                // unlisted code such as "X", it already reads as None, so setting None returns
                // here and leaves "X" in place.
                if (ItemTypeEnum == value)
                    return;

                switch (value)
                {
                    case ViewModels.ItemType.MaterialItem:
                        ItemType = "M";
                        break;
                    case ViewModels.ItemType.UniqueItem:
                        ItemType = "T";
                        break;
                    case ViewModels.ItemType.QuantityItem:
                        ItemType = "Q";
                        break;
                    case ViewModels.ItemType.Kit:
                        ItemType = "K";
                        break;
                    // None and any enum value without a letter write an empty string, and an empty
                    // string reads back as None.
                    default:
                        ItemType = string.Empty;
                        break;
                }

#pragma warning disable CS0618 // Type or member is obsolete
                // These are raised after the new code has been written through ItemType, so
                // handlers that read ItemTypeEnum or the image properties see the new type.
                OnPropertyChanged("DefaultImageUrl");
                OnPropertyChanged("ImageUrlToDisplay");
                OnPropertyChanged("ItemTypeEnum");
#pragma warning restore CS0618 // Type or member is obsolete
            }
        }

        /// <summary>
        /// This is recomputed from ItemTypeEnum on every read. A change of type is picked up at
        /// once because nothing is cached.
        /// </summary>
        string DefaultImageUrl => ExtensionHelpers.DefaultNoItemImage(ItemTypeEnum);

        /// <summary>
        /// A null, empty or whitespace-only ImageUrl falls back. For example, ImageUrl "  " with
        /// ItemType "K" shows DefaultNoItemImage(Kit).
        /// </summary>
        public string ImageUrlToDisplay => !String.IsNullOrWhiteSpace(ImageUrl) ? ImageUrl : DefaultImageUrl;
    }
}
