/*
 * Card cell model with three label and amount pairs laid out left, middle and right, all held as
 * strings. Each setter compares the text ordinally and raises a change notification only when it
 * differs, so assigning the same text again doesn't make bindings refresh.
 */
using System;
using GARMEVIO.Mobile.Core.ComponentModel;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class ExpandedCardViewCellModel : CardViewCellModel
    {
        /// <summary>
        /// Captions for the three columns; each one pairs with the amount in the same position
        /// below.
        /// </summary>
        private string _leftLabelTag;
        public string LeftLabelTag
        {
            get { return _leftLabelTag; }
            set
            {
                if (string.Equals(_leftLabelTag, value, StringComparison.Ordinal)) return;
                _leftLabelTag = value;
                RaisePropertyChanged(() => LeftLabelTag);
            }
        }

        private string _middleLabelTag;
        public string MiddleLabelTag
        {
            get { return _middleLabelTag; }
            set
            {
                if (string.Equals(_middleLabelTag, value, StringComparison.Ordinal)) return;
                _middleLabelTag = value;
                RaisePropertyChanged(() => MiddleLabelTag);
            }
        }

        private string _rightLabelTag;
        public string RightLabelTag
        {
            get { return _rightLabelTag; }
            set
            {
                if (string.Equals(_rightLabelTag, value, StringComparison.Ordinal)) return;
                _rightLabelTag = value;
                RaisePropertyChanged(() => RightLabelTag);
            }
        }



        /// <summary>
        /// Amounts are text, not numbers, so a value such as 12.50 must be formatted by the caller
        /// before it is assigned. Null and empty count as different values, so switching between
        /// them notifies.
        /// </summary>
        private string _leftAmount;
        public string LeftAmount
        {
            get { return _leftAmount; }
            set
            {
                if (string.Equals(_leftAmount, value, StringComparison.Ordinal)) return;
                _leftAmount = value;
                RaisePropertyChanged(() => LeftAmount);
            }
        }

        private string _middleAmount;
        public string MiddleAmount
        {
            get { return _middleAmount; }
            set
            {
                if (string.Equals(_middleAmount, value, StringComparison.Ordinal)) return;
                _middleAmount = value;
                RaisePropertyChanged(() => MiddleAmount);
            }
        }

        private string _rightAmount;
        public string RightAmount
        {
            get { return _rightAmount; }
            set
            {
                if (string.Equals(_rightAmount, value, StringComparison.Ordinal)) return;
                _rightAmount = value;
                RaisePropertyChanged(() => RightAmount);
            }
        }
    }
}
