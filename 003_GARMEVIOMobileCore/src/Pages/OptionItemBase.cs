/*
 * Holds a bindable option's title and reset flag, and raises change notifications so bound views
 * refresh when either value changes.
 */
using System.ComponentModel;
using PropertyChanged;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class OptionItemBase : INotifyPropertyChanged
	{
        public OptionItemBase()
        {
        }

        private string _title;
        public virtual string Title
        {
            get => _title;
            set
            {
                if (_title == value) return;
                _title = value;
                // ClassId is computed from Title, so it needs its own notification here; without
                // it, bindings to ClassId would keep showing the old title.
                OnPropertyChanged(nameof(ClassId));
                OnPropertyChanged(nameof(Title));
            }
        }

        public virtual string ClassId => Title;

        bool _resetPage = false;
        public bool ResetPage
        {
            get => _resetPage;
            set
            {
                if (_resetPage == value) return;
                _resetPage = value;
                OnPropertyChanged(nameof(ResetPage));
            }
        }

        // INotifyProperty Impl

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call skips raising the event when no handler is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
