namespace GARMEVIO.Mobile.Core.ViewModels.Receiving
{
    /// <summary>
    /// Note of the receipt header, edited in the note pop-up; the receipt saves it with its header.
    /// </summary>
    public class UpdateNoteViewModel : ExtendedBindableObject
    {
        readonly Receipt _receipt;

        public UpdateNoteViewModel(Receipt receipt)
        {
            _receipt = receipt;
            Note = receipt.Note;
        }

        string _note;
        public string Note
        {
            get => _note;
            set => SetProperty(ref _note, value);
        }

        public void UpdateReceiptHeaderNote()
        {
            _receipt.Note = Note;
        }
    }
}
