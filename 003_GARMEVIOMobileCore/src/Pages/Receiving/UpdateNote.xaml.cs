/*
 * Popup page for editing a receipt's note: the constructor binds the page to a view model built
 * from the receipt, Next has that view model update the note and then closes every open popup, and
 * Cancel closes them without updating.
 */
using System;
using Rg.Plugins.Popup.Services;
using GARMEVIO.Mobile.Core.ViewModels.Receiving;
using GARMEVIO.Mobile.Core.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GARMEVIO.Mobile.Core.Pages.Receiving
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpdateNote : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Null whenever the binding context is not an UpdateNoteViewModel.
        /// </summary>
        private UpdateNoteViewModel ViewModel => BindingContext as UpdateNoteViewModel;
        public UpdateNote(Receipt receipt)
        {
            InitializeComponent();
            BindingContext = new UpdateNoteViewModel(receipt);
        }
        async void NextClicked(object sender, EventArgs e)
        {
            ViewModel.UpdateReceiptHeaderNote();
            await PopupNavigation.Instance.PopAllAsync();
        }
        void CancelClicked(object sender, EventArgs e)
        {
            PopupNavigation.Instance.PopAllAsync();
        }

    }
}
