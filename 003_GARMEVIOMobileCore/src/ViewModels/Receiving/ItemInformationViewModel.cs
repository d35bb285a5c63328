namespace GARMEVIO.Mobile.Core.ViewModels.Receiving
{
    /// <summary>
    /// ID information of one received item, edited in the item information pop-up. The values
    /// given at construction are kept so the edits can be undone.
    /// </summary>
    public class ItemInformationViewModel : ExtendedBindableObject
    {
        readonly string _originalItemNumber;
        readonly string _originalBarcode;
        readonly string _originalSerialNumber;

        public ItemInformationViewModel(string itemNumber, string barcode, string serialNumber, bool isUniqueTool)
        {
            _originalItemNumber = itemNumber;
            _originalBarcode = barcode;
            _originalSerialNumber = serialNumber;

            ItemNumber = itemNumber;
            Barcode = barcode;
            SerialNumber = serialNumber;
            IsUniqueTool = isUniqueTool;
        }

        string _itemNumber;
        public string ItemNumber
        {
            get => _itemNumber;
            set => SetProperty(ref _itemNumber, value);
        }

        string _barcode;
        public string Barcode
        {
            get => _barcode;
            set => SetProperty(ref _barcode, value);
        }

        string _serialNumber;
        public string SerialNumber
        {
            get => _serialNumber;
            set => SetProperty(ref _serialNumber, value);
        }

        public bool IsUniqueTool { get; }

        /// <summary>
        /// Puts back the values the pop-up opened with.
        /// </summary>
        public void IgnoreChanges()
        {
            ItemNumber = _originalItemNumber;
            Barcode = _originalBarcode;
            SerialNumber = _originalSerialNumber;
        }
    }
}
