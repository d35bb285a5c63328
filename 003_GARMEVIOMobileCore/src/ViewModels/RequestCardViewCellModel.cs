/*
 * Card cell model that holds three display strings for a request line: requested, transferred and
 * remaining text. Each setter skips an equal value by ordinal comparison and otherwise raises a
 * change notification.
 */
using System;
using Ninject;
using GARMEVIO.Mobile.Core.ComponentModel;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Services;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class RequestCardViewCellModel : CardViewCellModel
    {
        private string _requestedText;
        public string RequestedText
        {
            get { return _requestedText; }
            set
            {
                if (string.Equals(_requestedText, value, StringComparison.Ordinal)) return;
                _requestedText = value;
                RaisePropertyChanged(() => RequestedText);
            }
        }

        private string _transferredText;
        public string TransferredText
        {
            get { return _transferredText; }
            set
            {
                if (string.Equals(_transferredText, value, StringComparison.Ordinal)) return;
                _transferredText = value;
                RaisePropertyChanged(() => TransferredText);
            }
        }

        /// <summary>
        /// Remaining is not computed from the other two here; the caller sets all three, so they
        /// agree only if the caller keeps them consistent.
        /// </summary>
        private string _remainingText;
        public string RemainingText
        {
            get { return _remainingText; }
            set
            {
                if (string.Equals(_remainingText, value, StringComparison.Ordinal)) return;
                _remainingText = value;
                RaisePropertyChanged(() => RemainingText);
            }
        }
    }
}
