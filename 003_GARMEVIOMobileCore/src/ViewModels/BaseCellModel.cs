using System;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Base of the list cell models: the value a cell carries and the title of the group (section)
    /// it is listed under.
    /// </summary>
    public class BaseCellModel : ExtendedBindableObject
    {
        string _value;
        public string Value
        {
            get => _value;
            set
            {
                if (string.Equals(_value, value, StringComparison.Ordinal))
                    return;

                _value = value;
                NotifyPropertyChanged(nameof(Value));
            }
        }

        string _groupedBy;
        /// <summary>
        /// Group (section) title; ToGroupedCollection groups the cells by it.
        /// </summary>
        public string GroupedBy
        {
            get => _groupedBy;
            set
            {
                if (string.Equals(_groupedBy, value, StringComparison.Ordinal))
                    return;

                _groupedBy = value;
                NotifyPropertyChanged(nameof(GroupedBy));
            }
        }

        public void NotifyPropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
