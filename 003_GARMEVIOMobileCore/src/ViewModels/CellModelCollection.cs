/*
 * An observable list of cell models whose Title comes from the constructor key, as used for
 * grouped list display.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;


namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class CellModelCollection<T> : ObservableCollection<T>
    {
        public CellModelCollection(string key)
        {
            Title = key;
        }
        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                // An unchanged title returns early, so no notice is raised.
                if(string.Equals(_title, value, StringComparison.Ordinal))
                        return;

                _title = value;

                // The notice goes through the collection's own OnPropertyChanged.
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Title)));
            }
        }
    }
}
