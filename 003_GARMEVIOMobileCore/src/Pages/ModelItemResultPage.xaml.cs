/*
 * Shows scanned items as a list in a modal and hands the one the user picks back to the opener
 * through the Closed event. The scan results are stored at construction, and Init builds the
 * ModelItemViewModel from them. GotoItem looks up the tapped card by id and sets
 * QuantityRequested, either fixed or from a prompt. It then raises Closed and pops the modal on
 * the main thread.
 */
using Acr.UserDialogs;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared;
using PopupNavigation = Rg.Plugins.Popup.Services.PopupNavigation;
using System;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static GARMEVIO.Mobile.Core.ViewModels.ModelItemViewModel;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class ModelItemResultPage : BaseListingPage
    {
        readonly IEnumerable<ScannedItemModel> _scannedItems;

        ModelItemViewModel ViewModel => BindingContext as ModelItemViewModel;

        public event EventHandler<ScannedItemModel> Closed;

        public ModelItemResultPage(IEnumerable<ScannedItemModel> scannedItems)
        {
            // Stored first because Init builds the view model from this field.
            _scannedItems = scannedItems;
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new ModelItemViewModel(_scannedItems);
        }

        protected override void InitBindings()
        {
            base.InitBindings();
        }

        internal override async void GotoItem(CardViewCellModel model)
        {
            if (AppInfo.IsNavigationAvailable())
            {
                ScannedItemModel item = ViewModel.GetScannedItemModel(model.Id);
                // In a return flow a UniqueItem gets a quantity of exactly 1 and the prompt is
                // skipped.
                if (AppInfo.IsFromReturn() && item.Type == "UniqueItem")
                {
                    item.QuantityRequested = 1;
                    // The sender is passed as null, so subscribers receive only the item with its
                    // QuantityRequested already set.
                    Closed?.Invoke(null, item);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Navigation.PopModalAsync();
                    });
                }
                else
                {
                    // If the prompt is cancelled, the item is left untouched, Closed is not raised
                    // and the modal stays open.
                    var promptResult = await QuantityPromptHelper.GetQuantity(this, 1, 0, AppInfo.MaximumQuantity, null, item.Number, model.Title);
                    if (promptResult.OkPressed)
                    {
                        item.QuantityRequested = promptResult.Value;
                        Closed?.Invoke(null, item);
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Navigation.PopModalAsync();
                        });
                    }
                }
                AppInfo.FinishedNavProcess();
            }
        }
    }
}
