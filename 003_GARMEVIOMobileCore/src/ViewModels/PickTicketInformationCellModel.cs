/*
 * Card cell model for a pick ticket summary: title, needed and requested dates, creator name,
 * ticket and requisition numbers, and an expanded flag. The dates are stored as formatted strings,
 * not date values. Each setter returns early on an equal value, so a notification goes out only on
 * a real change.
 */
using System;
using Ninject;
using GARMEVIO.Mobile.Core.ComponentModel;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Services;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class PickTicketInformationCellModel : CardViewCellModel
    {
        private string _ticketTitle;
        public string TicketTitle
        {
            get { return _ticketTitle; }
            set
            {
                if (string.Equals(_ticketTitle, value, StringComparison.Ordinal)) return;
                _ticketTitle = value;
                RaisePropertyChanged(() => TicketTitle);
            }
        }

        /// <summary>
        /// Dates arrive as text, so the caller chooses the format. Under ordinal comparison "1/2"
        /// and "01/02" count as different values and trigger a notification.
        /// </summary>
        private string _neededDate;
        public string NeededDate
        {
            get { return _neededDate; }
            set
            {
                if (string.Equals(_neededDate, value, StringComparison.Ordinal)) return;
                _neededDate = value;
                RaisePropertyChanged(() => NeededDate);
            }
        }

        private string _requestedDate;
        public string RequestedDate
        {
            get { return _requestedDate; }
            set
            {
                if (string.Equals(_requestedDate, value, StringComparison.Ordinal)) return;
                _requestedDate = value;
                RaisePropertyChanged(() => RequestedDate);
            }
        }

        private string _creatorName;
        public string CreatorName
        {
            get { return _creatorName; }
            set
            {
                if (string.Equals(_creatorName, value, StringComparison.Ordinal)) return;
                _creatorName = value;
                RaisePropertyChanged(() => CreatorName);
            }
        }

        /// <summary>
        /// Lifted == on int?: null equals null, and null never equals a number, so a change from
        /// null to 0 still notifies.
        /// </summary>
        private int? _ticketNumber;
        public int? TicketNumber
        {
            get { return _ticketNumber; }
            set
            {
                if (_ticketNumber == value) return;
                _ticketNumber = value;
                RaisePropertyChanged(() => TicketNumber);
            }
        }

        private int? _requisitionNumber;
        public int? RequisitionNumber
        {
            get { return _requisitionNumber; }
            set
            {
                if (_requisitionNumber == value) return;
                _requisitionNumber = value;
                RaisePropertyChanged(() => RequisitionNumber);
            }
        }

        /// <summary>
        /// Whether the cell shows its expanded layout; nothing in this class changes it, so callers
        /// must set it.
        /// </summary>
        private bool _expandedCell;
        public bool ExpandedCell
        {
            get { return _expandedCell; }
            set
            {
                if (_expandedCell == value) return;
                _expandedCell = value;
                RaisePropertyChanged(() => ExpandedCell);
            }
        }
    }
}
