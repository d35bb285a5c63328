/*
 * Holds the requested, transferred and remaining texts shown on a return card, on top of the
 * shared card cell model. Each setter stores the new string and calls OnPropertyChanged only when
 * the value really differs, so bound views are not refreshed for repeated assignments.
 */
using System;
using Xamarin.Forms;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.Cells.Model;
using GARMEVIO.Mobile.Core.Cells;

namespace GARMEVIO.Mobile.Core.Cells.Model
{
    public class ReturnCardViewCellModel : CardViewCellModel
    {
        string requestedText;
        /// <summary>
        /// The requested text
        /// </summary>
        public string RequestedText
        {
            get
            {
                return requestedText;
            }
            set
            {
                // Ordinal comparison is case-sensitive and treats two nulls as equal: setting
                // "abc" after "ABC" notifies, but setting null twice notifies only once. The other
                // two setters use the same guard.
                if (string.Equals(requestedText, value, StringComparison.Ordinal)) return;
                requestedText = value;
                OnPropertyChanged (nameof(RequestedText));
            }
        }

        string transferredText;
        /// <summary>
        /// The transferred text
        /// </summary>
        public string TransferredText
        {
            get
            {
                return transferredText;
            }
            set
            {
                if (string.Equals(transferredText, value, StringComparison.Ordinal)) return;
                transferredText = value;
                OnPropertyChanged (nameof(TransferredText));
            }
        }

        string remainingText;
        /// <summary>
        /// The remaining text
        /// </summary>
        public string RemainingText
        {
            get
            {
                return remainingText;
            }
            set
            {
                if (string.Equals(remainingText, value, StringComparison.Ordinal)) return;
                remainingText = value;
                OnPropertyChanged (nameof(RemainingText));
            }
        }
    }
}
