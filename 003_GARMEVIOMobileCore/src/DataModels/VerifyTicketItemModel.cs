/*
 * Holds one item on a verification ticket for data binding: its descriptive fields, verification
 * state, ownership, grouping, verified and expected counts, and a list of per-line entries.
 * Setters use the same compare-then-notify pattern: the value is stored and PropertyChanged raised
 * only when it differs from the current one. ImagePath, ItemType, ItemTracking and IsUniqueItem
 * are computed on every read, with no backing fields. Their values depend on Image or
 * ItemTypeName, so the setters of those two raise the extra notifications themselves. Lines is a
 * plain List, so changes inside it are not reported through this class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class VerifyTicketItemModel : INotifyPropertyChanged
    {
        private Guid id;
        public Guid Id
        {
            get => id;
            set
            {
                if (id == value)
                    return;

                id = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Id)));
            }
        }

        private string inventoryHash;
        public string InventoryHash
        {
            get => inventoryHash;
            set
            {
                if (string.Equals(inventoryHash, value))
                    return;

                inventoryHash = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(InventoryHash)));
            }
        }

        private Guid verifyTicketId;
        public Guid TicketId
        {
            get => verifyTicketId;
            set
            {
                if (verifyTicketId == value)
                    return;

                verifyTicketId = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TicketId)));
            }
        }

        public string ImagePath
        {
            get
            {
                // Null, empty or whitespace-only Image all fall back to the bundled icon name. For
                // example, Image = "  " yields "template_icon.png", while Image = "a.png" yields
                // "a.png".
                if (!string.IsNullOrWhiteSpace(Image))
                    return Image;
                else
                    return "template_icon.png";
            }
        }

        private string image;
        public string Image
        {
            get => image;
            set
            {
                if (string.Equals(image, value))
                    return;

                image = value;
                // ImagePath is derived from Image, so it is announced too. Without this, a bound
                // image would keep showing the old picture or the fallback.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ImagePath)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Image)));
            }
        }

        private string description;
        public string Description
        {
            get => description;
            set
            {
                if (string.Equals(description, value))
                    return;

                description = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Description)));
            }
        }

        private string manufName;
        public string ManufacturerName
        {
            get => manufName;
            set
            {
                if (string.Equals(manufName, value))
                    return;

                manufName = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ManufacturerName)));
            }
        }

        private string model;
        public string Model
        {
            get => model;
            set
            {
                if (string.Equals(model, value))
                    return;

                model = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Model)));
            }
        }

        private string itemNumber;
        public string ItemNumber
        {
            get => itemNumber;
            set
            {
                if (string.Equals(itemNumber, value))
                    return;

                itemNumber = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ItemNumber)));
            }
        }

        private string verifiedBy;
        public string VerifiedBy
        {
            get => verifiedBy;
            set
            {
                if (string.Equals(verifiedBy, value))
                    return;

                verifiedBy = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VerifiedBy)));
            }
        }

        private string itemType;
        public string ItemTypeName
        {
            get => itemType;
            set
            {
                if (string.Equals(itemType, value))
                    return;

                itemType = value;
                // ItemTypeName drives a chain of computed properties: ItemType converts it,
                // ItemTracking converts ItemType, and IsUniqueItem compares ItemTracking. None of
                // them store anything, so this setter must announce each one. A new property
                // derived from this chain needs its own notification added here.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ItemType)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ItemTracking)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsUniqueItem)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ItemTypeName)));
            }
        }

        public ItemType ItemType
        {
            // Converts the stored string on every read through the ToItemType extension. No result
            // is cached, so the outcome for a null or unknown name depends on that extension.
            get => ItemTypeName.ToItemType();
        }

        private string status;
        public string Status
        {
            get => status;
            set
            {
                if (string.Equals(status, value))
                    return;

                status = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Status)));
            }
        }

        private bool verified;
        public bool Verified
        {
            get => verified;
            set
            {
                if (verified == value)
                    return;

                verified = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Verified)));
            }
        }

        private DateTime? verifiedOn;
        public DateTime? VerifiedOn
        {
            get => verifiedOn;
            set
            {
                // Nullable DateTime equality compares ticks only and ignores Kind. A value that
                // differs only in Kind returns early, and the stored Kind is kept.
                if (verifiedOn == value)
                    return;

                verifiedOn = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VerifiedOn)));
            }
        }

        private bool personalIssue;
        public bool PersonalIssue
        {
            get => personalIssue;
            set
            {
                if (personalIssue == value)
                    return;

                personalIssue = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(PersonalIssue)));
            }
        }

        private string owner;
        public string Owner
        {
            get => owner;
            set
            {
                if (string.Equals(owner, value))
                    return;

                owner = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Owner)));
            }
        }

        private string groupedBy;
        public string GroupedBy
        {
            get => groupedBy;
            set
            {
                if (string.Equals(groupedBy, value))
                    return;

                groupedBy = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(GroupedBy)));
            }
        }

        /// <summary>
        /// Nothing here links VerifiedCount, ExpectedCount and Verified. Setting one does not
        /// update or validate the others, and negative counts are accepted.
        /// </summary>
        private int verifiedCount;
        public int VerifiedCount
        {
            get => verifiedCount;
            set
            {
                if (verifiedCount == value)
                    return;

                verifiedCount = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VerifiedCount)));
            }
        }

        private int expectedCount;
        public int ExpectedCount
        {
            get => expectedCount;
            set
            {
                if (expectedCount == value)
                    return;

                expectedCount = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ExpectedCount)));
            }
        }

        private string notes;
        public string Notes
        {
            get => notes;
            set
            {
                if (string.Equals(notes, value))
                    return;

                notes = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Notes)));
            }
        }

        public bool IsUniqueItem
        {
            // Unlike the line model's string check, this goes through ItemType and ItemTracking.
            // It is re-evaluated on every read and is refreshed for listeners only by the
            // ItemTypeName setter.
            get => ItemTracking == ItemTracking.UniqueItem;
        }

        private List<VerifyTicketItemLineModel> lines;
        public List<VerifyTicketItemLineModel> Lines
        {
            get => lines;
            set
            {
                // List<T> does not override Equals, so this is a reference check. Assigning a new
                // list with the same contents still raises the event. Adding or removing entries
                // on the existing list raises nothing, so callers must assign a new list to notify
                // bindings.
                if (Equals(lines, value))
                    return;

                lines = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Lines)));
            }
        }

        public ItemTracking ItemTracking
        {
            // Derived from ItemType on each read through the ToItemTracking extension, so it
            // always reflects the current ItemTypeName.
            get => ItemType.ToItemTracking();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // Does nothing when no handler is attached. Derived classes can call this to announce
            // their own computed properties.
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
