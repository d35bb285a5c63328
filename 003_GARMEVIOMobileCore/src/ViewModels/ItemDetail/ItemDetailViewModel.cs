using System;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels.ItemDetail
{
    public class ItemDetailViewModel : BaseViewModel
    {
    }
}
