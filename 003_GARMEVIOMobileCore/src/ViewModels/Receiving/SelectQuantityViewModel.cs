namespace GARMEVIO.Mobile.Core.ViewModels.Receiving
{
    /// <summary>
    /// Quantity entered in the receive pop-up, between 1 and the quantity still to receive.
    /// </summary>
    public class SelectQuantityViewModel : ExtendedBindableObject
    {
        public int MaxQuantity { get; set; }

        public int OriginalQuantity { get; set; }

        int _quantity;
        public int Quantity
        {
            get => _quantity;
            set => SetProperty(ref _quantity, value);
        }

        string _errorMessage;
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                if (SetProperty(ref _errorMessage, value))
                {
                    OnPropertyChanged(nameof(HasErrors));
                }
            }
        }

        public bool HasErrors => !string.IsNullOrEmpty(ErrorMessage);

        /// <summary>
        /// True when the quantity is at least 1 and no more than MaxQuantity; otherwise sets
        /// ErrorMessage and returns false.
        /// </summary>
        public bool ValidateQuantity()
        {
            if (Quantity < 1)
            {
                ErrorMessage = "Enter at least 1";
                return false;
            }

            if (Quantity > MaxQuantity)
            {
                ErrorMessage = $"Max {MaxQuantity}";
                return false;
            }

            ErrorMessage = null;
            return true;
        }
    }
}
