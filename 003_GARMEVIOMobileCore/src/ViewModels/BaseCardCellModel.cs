/*
 * Adds an Id and an optional ParentId to BaseCellModel. Each setter raises RaisePropertyChanged
 * only when the stored value actually changes.
 */
using System;
using GARMEVIO.Mobile.Core.Pages;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class BaseCardCellModel : BaseCellModel
    {
        Guid _id;
        public Guid Id
        {
            get => _id;

            set
            {
                if (_id == value)
                    return;

                _id = value;
                // Using nameof keeps the notified name in step with the property if it is renamed.
                RaisePropertyChanged(nameof(Id));
            }
        }

        Guid? _parentId;
        public Guid? ParentId
        {
            get => _parentId;

            set
            {
                // A null ParentId set to null again raises nothing. Moving between null and a Guid
                // does raise.
                if (_parentId == value)
                    return;

                _parentId = value;
                RaisePropertyChanged(nameof(ParentId));
            }
        }
    }
}
