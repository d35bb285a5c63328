/*
 * Holds one line under a ticket item: a count, who verified it and when, notes, an inventory hash
 * and an item type, all bindable through INotifyPropertyChanged. Each setter stores the value only
 * when it differs from the current one and then raises PropertyChanged, so bound views refresh
 * only on real changes. IsUniqueItem has no backing field and is computed from ItemType on each
 * read. For that reason the ItemType setter raises a notification for both properties.
 */
using System;
using System.ComponentModel;
using GARMEVIO.Mobile.Core.ViewModels;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class VerifyTicketItemLineModel : INotifyPropertyChanged
    {
        private Guid id;
        public Guid Id
        {
            get => id;
            set
            {
                // Guid compares by value, so assigning the same Id again raises no event. Every
                // setter in this class uses the same compare-then-notify pattern.
                if (id == value)
                    return;

                id = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Id)));
            }
        }

        private Guid verifyTicketItemId;
        public Guid TicketId
        {
            get => verifyTicketItemId;
            set
            {
                if (verifyTicketItemId == value)
                    return;

                verifyTicketItemId = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(TicketId)));
            }
        }

        private int count;
        public int Count
        {
            get => count;
            set
            {
                if (count == value)
                    return;

                count = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            }
        }

        private string verifiedBy;
        public string VerifiedBy
        {
            get => verifiedBy;
            set
            {
                // Static string.Equals compares ordinally and treats two nulls as equal. Null to
                // null is ignored, while null to an empty string still stores the value and raises
                // the event.
                if (string.Equals(verifiedBy, value))
                    return;

                verifiedBy = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VerifiedBy)));
            }
        }

        private DateTimeOffset? verifiedOn;
        public DateTimeOffset? VerifiedOn
        {
            get => verifiedOn;
            set
            {
                // Nullable DateTimeOffset equality compares the UTC instant. A new value with a
                // different offset but the same moment returns early here, and the stored offset
                // stays as it was.
                if (verifiedOn == value)
                    return;

                verifiedOn = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(VerifiedOn)));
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

        private string itemType;
        public string ItemType
        {
            get => itemType;
            set
            {
                if (string.Equals(itemType, value))
                    return;

                itemType = value;
                // IsUniqueItem reads ItemType, so listeners must also be told it may have changed.
                // Both events fire after the field is updated, so handlers read the new value.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsUniqueItem)));
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ItemType)));
            }
        }

        public bool IsUniqueItem
        {
            get
            {
                // Ordinal, case-sensitive match. For example "T" gives true, while "t", null or ""
                // give false.
                return ItemType == "T";
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            // With no subscribers the null-conditional call does nothing. Handlers run
            // synchronously on the thread that called the setter.
            PropertyChanged?.Invoke(this, eventArgs);
        }
    }
}
